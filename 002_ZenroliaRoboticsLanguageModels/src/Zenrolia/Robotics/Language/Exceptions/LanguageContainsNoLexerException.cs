using System;

namespace Zenrolia.Robotics.Language.Exceptions
{
    /// <summary>
    /// Thrown when a language has no lexer registered.
    /// </summary>
    public class LanguageContainsNoLexerException : Exception
    {
        public LanguageContainsNoLexerException(string message) : base(message)
        {
        }

        public LanguageContainsNoLexerException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
