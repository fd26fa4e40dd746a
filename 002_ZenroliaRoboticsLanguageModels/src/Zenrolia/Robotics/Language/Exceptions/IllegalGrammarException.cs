using System;

namespace Zenrolia.Robotics.Language.Exceptions
{
    /// <summary>
    /// Thrown when the tree construction meets a node the grammar does not make.
    /// </summary>
    public class IllegalGrammarException : Exception
    {
        public IllegalGrammarException(string message) : base(message)
        {
        }

        public IllegalGrammarException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
