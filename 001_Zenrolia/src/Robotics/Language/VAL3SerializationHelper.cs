using System.IO;
using System.Xml.Linq;
using System.Xml.Schema;
using Zenrolia.Robotics.Properties;

namespace Zenrolia.Robotics.Language.Serialization
{
    /// <summary>
    /// Names and schema shared by the VAL3 files: the xsi namespace and the VAL3 data schema.
    /// </summary>
    internal static class VAL3SerializationHelper
    {
        /// <summary>
        /// The XML Schema instance namespace (xsi).
        /// </summary>
        public static readonly XNamespace NamespaceXsi = "http://www.w3.org/2001/XMLSchema-instance";

        /// <summary>
        /// Parsed once from the embedded resource; schema errors are thrown.
        /// </summary>
        private static XmlSchema s_schemaVal3Version3;

        /// <summary>
        /// Get the VAL3 schema, version 3.
        /// </summary>
        public static XmlSchema SchemaVal3Version3
        {
            get
            {
                if (s_schemaVal3Version3 == null)
                    s_schemaVal3Version3 = XmlSchema.Read(new StringReader(Resources.DNT_val3SchemaVersion3), null);
                return s_schemaVal3Version3;
            }
        }
    }
}
