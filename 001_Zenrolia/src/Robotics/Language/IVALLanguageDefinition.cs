using System.Collections.ObjectModel;
using Zenrolia.Robotics.Language.Types;


namespace Zenrolia.Robotics.Language
{
	/// <summary>
	/// Full language: built-in members together with add-ons.
	/// </summary>
	public interface IVALLanguageDefinition
	{
		ReadOnlyObservableCollection<VALFunction> functions { get; }
		LanguageVersion version {get;}
		ReadOnlyCollection<string> keywords { get; }
		ReadOnlyCollection<CollectionType> collectionTypes { get; }
		ReadOnlyCollection<RoboticsType> types { get; }
	    AddOnCollection addOns { get; }
		/// <summary>
		/// True for names that cannot be used as identifiers.
		/// </summary>
		bool IsReservedName(string name);
	}
}
