using System.Xml.Linq;

namespace Zenrolia.Robotics.Language.Serialization
{
    /// <summary>
    /// Namespaces of the program files (.pgx) and of their parameter lists.
    /// </summary>
    internal static class ProgramSerializationHelper
    {
        /// <summary>
        /// Namespace of the program file, version 1.
        /// </summary>
        public static readonly XNamespace m_namespaceVersion1 = "urn:zenrolia:val3:program:v1";

        /// <summary>
        /// Namespace of the parameter list, version 1.
        /// </summary>
        public static readonly XNamespace m_namespaceParamVersion1 = "urn:zenrolia:val3:parameters:v1";
    }
}
