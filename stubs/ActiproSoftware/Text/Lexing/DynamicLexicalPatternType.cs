// Part of the working replacement of the editor library (dynamic lexer), written from 002's calls.
namespace ActiproSoftware.Text.Lexing
{
    /// <summary>How the patterns of a pattern group are read.</summary>
    public enum DynamicLexicalPatternType
    {
        /// <summary>Each pattern is the literal text to match.</summary>
        Explicit,

        /// <summary>Each pattern is a regular expression (whitespace in it is insignificant; macros such as {Whitespace} are expanded).</summary>
        Regex
    }
}
