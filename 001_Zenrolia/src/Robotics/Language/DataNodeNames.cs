using System.Xml.Linq;
using Zenrolia.Robotics.Language.Values;

namespace Zenrolia.Robotics.Language.Serialization
{
	/// <summary>
	/// Names of the elements a structure writes in a version 2 data file, as its type reads them.
	/// </summary>
	internal static class DataNodeNames
	{
		/// <summary>
		/// One field of a structure value.
		/// </summary>
		public static readonly XName dataNodeFieldValue = XmlChunk.XMLNS_SERIALIZE + "field";
	}

	/// <summary>
	/// Names of the attributes a structure writes in a version 2 data file.
	/// </summary>
	internal static class DataAttributeNames
	{
		/// <summary>
		/// The name of a field.
		/// </summary>
		public const string attributeFieldName = "name";
	}
}
