using System;
using Zenrolia.Robotics.Language.Serialization;
using System.Xml.Linq;
using System.IO;
using Zenrolia.Robotics.Language.Types;
using Zenrolia.IO.Path;

namespace Zenrolia.Robotics.Robotics.Language
{
    public static class ContextFactory
    {
        /// <summary>
        /// Picks the reader by format: a non-empty compatibility string selects V2, an empty one
        /// selects V0; an XML root, when given, wins over the file path.
        /// </summary>
        private static DataDeserializationContext GetCorrectContext(IController controller, TypeCollection types, string compatibility, Zenrolia.IO.Path.INodePath fileInfo, XElement root)
        {
            // An empty compatibility string is valid and means the oldest format; only null is
            // rejected.
            if (types == null)
                throw new ArgumentNullException("types");
            if (compatibility == null)
                throw new ArgumentNullException("compatibility");

            DataDeserializationContext ddContext;
            if (compatibility.Length != 0)
            {
                if (root != null)
                    ddContext = new DataDeserializationContextV2(types, controller, null, root);
                else
                    ddContext = new DataDeserializationContextV2(types, controller, null, fileInfo);
            }
            else
            {
                if (root != null)
                    ddContext = new DataDeserializationContextV0(types, controller, null, root);
                else
                    ddContext = new DataDeserializationContextV0(types, controller, null, fileInfo);
            }

            return ddContext;
        }

        /// <summary>
        /// Always passes a null path, so root should not be null here.
        /// </summary>
        public static DataDeserializationContext CreateContext(IController controller, TypeCollection types, string compatibility, XElement root)
        {
            return GetCorrectContext(controller, types, compatibility, null, root);
        }
    }
}
