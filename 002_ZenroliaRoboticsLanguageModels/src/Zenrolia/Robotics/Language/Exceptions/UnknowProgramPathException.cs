using System;

namespace Zenrolia.Robotics.Language.Exceptions
{
    /// <summary>
    /// Thrown when a program file cannot be read.
    /// </summary>
    public class UnknowProgramPathException : Exception
    {
        public UnknowProgramPathException(string message) : base(message)
        {
        }

        public UnknowProgramPathException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
