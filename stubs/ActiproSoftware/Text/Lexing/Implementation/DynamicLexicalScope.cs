// Part of the working replacement of the editor library (dynamic lexer), written from 002's calls.
namespace ActiproSoftware.Text.Lexing.Implementation
{
    /// <summary>
    /// The way into and out of a lexical state: text matching <see cref="StartLexicalPatternGroup"/> (in a parent state)
    /// enters the state, text matching <see cref="EndLexicalPatternGroup"/> (inside it) leaves it.
    /// </summary>
    public class DynamicLexicalScope
    {
        public DynamicLexicalPatternGroup StartLexicalPatternGroup { get; set; }

        public DynamicLexicalPatternGroup EndLexicalPatternGroup { get; set; }
    }
}
