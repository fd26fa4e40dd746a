// Part of the working replacement of the editor library (parser framework), written from 002's calls.
using System.Collections.Generic;

namespace ActiproSoftware.Text.Parsing.LLParser.Implementation
{
    /// <summary>A grammar symbol that matches one token of <see cref="TokenId"/>; it makes a node holding the token's text.</summary>
    public class Terminal : Symbol
    {
        public Terminal(int tokenId, string key) : base(key)
        {
            TokenId = tokenId;
        }

        public int TokenId { get; }

        internal override bool ComputeNullable(HashSet<NonTerminal> visiting) => false;

        internal override FirstSet ComputeFirst(HashSet<NonTerminal> visiting)
        {
            var first = new FirstSet();
            first.Ids.Add(TokenId);
            return first;
        }

        internal override bool CanMatchDynamic(LLParserContext context) => context.LookAheadId == TokenId;

        internal override bool MatchCore(LLParserContext context, Follow follow, List<IAstNode> output)
        {
            if (context.LookAheadId != TokenId)
            {
                context.Expected = Describe();
                return false;
            }

            output.Add(context.Consume());
            return true;
        }
    }
}
