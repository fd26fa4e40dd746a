/*
 * Collects the XML element and attribute names, and the string values, used when parameters are
 * read from program files, so the reader and writer share one spelling for each.
 */
using System;
using System.Xml.Linq;
using Zenrolia.Robotics.Language.Serialization;

namespace Zenrolia.Robotics.Language
{
    [Serializable]
    public static class VALParameterReader
    {
        #region Public Constants

        public const string ArrayContainer = "array";
        public const string HashtableContainer = "collection";
        public const string ElementContainer = "element";
        public const string ReferenceUse = "reference";
        #endregion

        #region Public Fields

        /// <summary>
        /// Both parameter element names have the local name "Parameter" and differ only in
        /// namespace, so an element from either layout matches one of them.
        /// </summary>
        public static readonly XName ElementParameter1Name = ProgramSerializationHelper.m_namespaceVersion1 + "Parameter";
        public static readonly XName ElementParameter2Name = ProgramSerializationHelper.m_namespaceParamVersion1 + "Parameter";
        public static readonly XName AttributeName = "name";
        public static readonly XName AttributeDimensions = "dimension";
        /// <summary>
        /// Only this attribute is namespace-qualified, in the xsi namespace. The rest have no
        /// namespace and match only unprefixed attributes.
        /// </summary>
        public static readonly XName AttributeContainer = VAL3SerializationHelper.NamespaceXsi + "type";
        public static readonly XName AttributeType = "type";
        public static readonly XName AttributeUse = "use";
        public static readonly XName AttributeByValue = "byValue";
        public static readonly XName AttributeSize = "size";
        #endregion
    }
}
