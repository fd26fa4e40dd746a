using System;

namespace Zenrolia.Robotics.Language.Exceptions
{
    /// <summary>
    /// Thrown when a lexical state lacks a pattern group the language needs.
    /// </summary>
    public class LexicalStateContainsNoFunctionsException : Exception
    {
        public LexicalStateContainsNoFunctionsException(string message) : base(message)
        {
        }

        public LexicalStateContainsNoFunctionsException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
