using System;

namespace Zenrolia.Robotics.Language.Exceptions
{
    /// <summary>
    /// Thrown when a lexer has no default lexical state.
    /// </summary>
    public class LexerContainsNoDefaultLexicalStateException : Exception
    {
        public LexerContainsNoDefaultLexicalStateException(string message) : base(message)
        {
        }

        public LexerContainsNoDefaultLexicalStateException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
