/*
 * Punctuation and delimiter spellings of the language. Each one is kept as a string, not a char.
 */
namespace Zenrolia.Robotics.Language.Models.Language.Content {
  internal static class SpecialChars {
    public const string SingleLineCommentStartDelimiter = "//";
    public const string OpenCurlyBrace = "{";
    public const string CloseCurlyBrace = "}";
    public const string QuestionMark = "?";
    public const string CloseSquareBrace = "]";
    public const string OpenSquareBrace = "[";
    public const string Dot = ".";
    /// <summary>
    /// Holds one double-quote character, escaped for C#.
    /// </summary>
    public const string StringDelimiter = "\"";
    public const string OpenParenthesis = "(";
    public const string CloseParenthesis = ")";
    /// <summary>
    /// A line feed only; a carriage return before it is not part of this value.
    /// </summary>
    public const string LineTerminator = "\n";
    public const string Coma = ",";
    public const string Colon = ":";
  }
}
