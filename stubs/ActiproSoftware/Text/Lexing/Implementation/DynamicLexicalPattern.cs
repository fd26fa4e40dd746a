// Part of the working replacement of the editor library (dynamic lexer), written from 002's calls.
namespace ActiproSoftware.Text.Lexing.Implementation
{
    /// <summary>One pattern of a <see cref="DynamicLexicalPatternGroup"/>: literal text or a regular expression, as the group's type says.</summary>
    public class DynamicLexicalPattern
    {
        public DynamicLexicalPattern(string pattern)
        {
            Pattern = pattern ?? string.Empty;
        }

        public string Pattern { get; }

        public override string ToString() => Pattern;
    }
}
