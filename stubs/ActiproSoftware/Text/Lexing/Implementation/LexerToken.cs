// Part of the working replacement of the editor library (dynamic lexer), written from 002's calls.
namespace ActiproSoftware.Text.Lexing.Implementation
{
    /// <summary>A token made by <see cref="DynamicLexer"/>.</summary>
    internal sealed class LexerToken : IToken
    {
        public LexerToken(int id, string key, int startOffset, int endOffset, int lexicalStateId, bool isInsignificant)
        {
            Id = id;
            Key = key;
            StartOffset = startOffset;
            EndOffset = endOffset;
            LexicalStateId = lexicalStateId;
            IsInsignificant = isInsignificant;
        }

        public int Id { get; }
        public string Key { get; }
        public int StartOffset { get; }
        public int EndOffset { get; }
        public int Length => EndOffset - StartOffset;
        public TextRange TextRange => new TextRange(StartOffset, EndOffset);
        public int LexicalStateId { get; }

        /// <summary>Whitespace in the lexer's starting state, which a parser's token reader skips.</summary>
        public bool IsInsignificant { get; }

        public override string ToString() => $"{Key} ({Id}) {StartOffset}-{EndOffset}";
    }
}
