/*
 * Reports a logical path that cannot be resolved, carrying the failure kind, the path and, when
 * known, the node name for callers to inspect.
 */
using System;
using System.Runtime.Serialization;

namespace Zenrolia.IO.Path
{
    /// <summary>
    /// Thrown when a logical path cannot be resolved.
    /// </summary>
    [Serializable]
    public class UnresolvedPathException : Exception
    {
        public enum UnresolvedErrors
        {
            UnresolvedRelativePath,
            NodeNotExist,
            ApplicationOutsideController
        }

        public UnresolvedErrors error { get; }

        public string path { get; }

        public string nodeName { get; }

        /// <summary>
        /// Passes a null node name, which selects the shorter message form.
        /// </summary>
        public UnresolvedPathException(UnresolvedErrors error, string path) : this(error, path, null)
        {
        }

        public UnresolvedPathException(UnresolvedErrors error, string path, string nodeName)
            : base(nodeName == null ? string.Format("{0} : '{1}'", error, path) : string.Format("{0} : '{1}' (node '{2}')", error, path, nodeName))
        {
            this.error = error;
            this.path = path;
            this.nodeName = nodeName;
        }

        protected UnresolvedPathException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
