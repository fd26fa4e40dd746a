using ReactiveUI;

namespace Zenrolia.Robotics.Models
{
	/// <summary>
	/// Reactive settings that can be cloned and persisted as XML.
	/// </summary>
	public interface ISettings : IReactiveObject, System.ICloneable
	{
		/// <summary>
		/// Load the settings from the xml reader
		/// </summary>
		/// <param name="reader">The xml reader from which we load the settings.</param>
		void LoadSettingsFromXml ( ISettingsReader reader );

		/// <summary>
		/// Save the settings into the xml writer
		/// </summary>
		/// <param name="writer">The xml writer from which we save the settings.</param>
		void SaveSettingsToXml ( ISettingsWriter writer );
	}
}
