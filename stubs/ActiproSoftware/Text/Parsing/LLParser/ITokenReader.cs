// Part of the working replacement of the editor library (parser framework), written from 002's calls.
using ActiproSoftware.Text.Lexing;

namespace ActiproSoftware.Text.Parsing.LLParser
{
    /// <summary>The tokens a parser reads, one look-ahead token at a time.</summary>
    public interface ITokenReader
    {
        /// <summary>The next token to read; null at the end.</summary>
        IToken LookAheadToken { get; }

        /// <summary>Whether every token has been read.</summary>
        bool IsAtEnd { get; }

        /// <summary>Reads the look-ahead token and returns it (null at the end).</summary>
        IToken Advance();

        /// <summary>Reads tokens up to the next one with <paramref name="tokenId"/>, which becomes the look-ahead token; false if the end came first.</summary>
        bool AdvanceTo(int tokenId);

        /// <summary>Whether the next tokens, from the look-ahead token on, have the ids given, in that order.</summary>
        bool AreNext(params int[] tokenIds);
    }
}
