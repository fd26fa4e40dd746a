using System;
using System.Xml.Linq;

namespace Zenrolia
{
    public static class XMLExtensions
    {
        /// <summary>
        /// The path is split on '/'. A segment starting with '@' selects an attribute of the
        /// current element. Any other segment steps into a child element, which gets the namespace
        /// when one is given.
        /// </summary>
        public static T tryGetXObject<T>(this XElement x_xElement, XNamespace x_xNS, string x_xPath) where T : XObject
        {
            if (x_xElement == null)
                throw new ArgumentNullException(nameof(x_xElement));

            if (x_xPath == null)
                throw new ArgumentNullException(nameof(x_xPath));

            XObject result = null;

            string[] path = x_xPath.Split('/');
            XElement parent = x_xElement;
            for (int i = 0; parent != null && i < path.Length; i++)
                result =
                    path[i].StartsWith("@")
                    ? parent.Attribute(path[i].Substring(1))
                    : (parent =
                        parent.Element(
                            x_xNS != (XNamespace)null
                            ? x_xNS + path[i]
                            : path[i])
                    );

            // Returns null when a step is missing, when the path ends on the wrong kind of node,
            // or when the result is not a T.
            return result as T;
        }

        public static T getXObject<T>(this XElement x_xElement, XNamespace x_xNS, string x_xPath) where T : XObject
        {
            var obj = tryGetXObject<T>(x_xElement, x_xNS, x_xPath);

            // Unlike the try variant, a missing path throws instead of returning null.
            if (obj == null)
                throw new XPathMissingException(x_xElement, x_xPath);

            return obj;
        }

        public static T getXObject<T>(this XElement x_xElement, string x_xPath) where T : XObject
        {
            return getXObject<T>(x_xElement, null, x_xPath);
        }
    }
}
