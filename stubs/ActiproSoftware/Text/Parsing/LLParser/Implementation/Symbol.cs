// Part of the working replacement of the editor library (parser framework), written from 002's calls.
namespace ActiproSoftware.Text.Parsing.LLParser.Implementation
{
    /// <summary>A grammar symbol: a <see cref="Terminal"/> (one token) or a <see cref="NonTerminal"/> (a rule).</summary>
    public abstract class Symbol : EbnfTerm
    {
        internal Symbol(string key)
        {
            Key = key;
        }

        public string Key { get; }

        /// <summary>The name used for the symbol in "X expected" errors; the key unless set.</summary>
        public string ErrorAlias { get; set; }

        /// <summary>Label a use of the symbol (the symbol itself is not changed).</summary>
        public EbnfTerm this[string label] => SetLabel(label);

        /// <summary>Whether the symbol can start at the parser's look-ahead token.</summary>
        public bool CanMatch(IParserState state) => LLParserContext.CanMatch(this, state);

        internal override string Describe() => ErrorAlias ?? Key;

        internal override EbnfTerm ToDecoratable() => new EbnfSymbolReference(this);

        public override string ToString() => Key;
    }
}
