// Part of the working replacement of the editor library (dynamic lexer), written from 002's calls.
namespace ActiproSoftware.Text.Lexing
{
    /// <summary>A run of text that a lexer recognised: its token id and key, its offsets and the lexical state it was read in.</summary>
    public interface IToken
    {
        /// <summary>The token id of the pattern group that matched (or the state's default token id).</summary>
        int Id { get; }

        /// <summary>The token key of the pattern group that matched (or the state's default token key).</summary>
        string Key { get; }

        int StartOffset { get; }

        /// <summary>The offset after the token's last character.</summary>
        int EndOffset { get; }

        int Length { get; }

        TextRange TextRange { get; }

        /// <summary>The id of the lexical state the token belongs to (a scope's delimiters belong to the scope's state).</summary>
        int LexicalStateId { get; }
    }
}
