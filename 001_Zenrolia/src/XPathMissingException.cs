using System;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace Zenrolia
{
    /// <summary>
    /// Thrown when an XML path is missing below an element.
    /// </summary>
    [Serializable]
    public class XPathMissingException : Exception
    {
        public XPathMissingException(XElement element, string path)
            : base(string.Format("'{0}' is missing in element '{1}'", path, element?.Name))
        {
        }

        protected XPathMissingException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
