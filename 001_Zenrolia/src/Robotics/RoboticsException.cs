using System;
using System.Runtime.Serialization;
using Zenrolia.Language;

namespace Zenrolia.Robotics
{
    /// <summary>
    /// Base of the exceptions raised by the robotics library.
    /// </summary>
    [Serializable]
    public class RoboticsException : Exception
    {
        public RoboticsException()
        {
        }

        public RoboticsException(string message) : base(message)
        {
        }

        public RoboticsException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Initializes a new instance for an error code; the code's name is the message.
        /// </summary>
        public RoboticsException(ErrorCode code) : base(code.ToString())
        {
        }

        protected RoboticsException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
