using System;
using System.Runtime.Serialization;

namespace Zenrolia.IO.Path
{
    /// <summary>
    /// Thrown when a node definition is wrong.
    /// </summary>
    [Serializable]
    public class NodePathException : Exception
    {
        public NodePathException(string message) : base(message)
        {
        }

        protected NodePathException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
