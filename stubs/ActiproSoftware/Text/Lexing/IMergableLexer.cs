// Part of the working replacement of the editor library (dynamic lexer), written from 002's calls.
namespace ActiproSoftware.Text.Lexing
{
    /// <summary>A lexer whose tokens a <see cref="Parsing.LLParser.Implementation.MergableTokenReader"/> hands to a parser.</summary>
    public interface IMergableLexer : ILexer
    {
        /// <summary>
        /// Whether <paramref name="token"/>, one of this lexer's tokens, carries no meaning for a parser (whitespace
        /// between tokens); a token reader for a parser skips such tokens.
        /// </summary>
        bool IsInsignificant(IToken token);
    }
}
