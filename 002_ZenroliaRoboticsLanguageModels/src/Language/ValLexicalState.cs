namespace Zenrolia.Robotics.Language.Models.Language
{
    /// <summary>
    /// The lexical states of the VAL lexer (<see cref="ValLexer"/>), under the ids it gives them.
    /// </summary>
    public enum ValLexicalState
    {
        /// <summary>Code.</summary>
        Default = 1,

        /// <summary>Inside a string.</summary>
        PrimaryString = 2,

        /// <summary>Inside a single-line comment.</summary>
        Comment = 3
    }
}
