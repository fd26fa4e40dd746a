// Part of the working replacement of the editor library (parser framework), written from 002's calls.
using System;
using System.Collections.Generic;

namespace ActiproSoftware.Text.Parsing.LLParser.Implementation
{
    /// <summary>A grammar rule: a symbol matched by its <see cref="Production"/>, in a label scope of its own.</summary>
    public class NonTerminal : Symbol
    {
        private bool? m_nullable;
        private FirstSet m_first;

        public NonTerminal(string key) : base(key)
        {
        }

        public EbnfTerm Production { get; set; }

        /// <summary>Decides whether the rule can start at the look-ahead token (instead of the production's first tokens).</summary>
        public Func<IParserState, bool> CanMatchCallback { get; set; }

        internal override bool ComputeNullable(HashSet<NonTerminal> visiting)
        {
            if (m_nullable.HasValue)
            {
                return m_nullable.Value;
            }

            if (Production == null || !visiting.Add(this))
            {
                return false;
            }

            bool nullable = Production.ComputeNullable(visiting);
            visiting.Remove(this);
            m_nullable = nullable;
            return nullable;
        }

        internal override FirstSet ComputeFirst(HashSet<NonTerminal> visiting)
        {
            if (m_first != null)
            {
                return m_first;
            }

            var first = new FirstSet { Dynamic = CanMatchCallback != null };
            if (Production == null || !visiting.Add(this))
            {
                return first;
            }

            first.Add(Production.ComputeFirst(visiting));
            visiting.Remove(this);
            m_first = first;
            return first;
        }

        internal override bool CanMatchDynamic(LLParserContext context)
            => CanMatchCallback != null ? CanMatchCallback(context) : Production != null && context.CanMatch(Production);

        internal override bool MatchCore(LLParserContext context, Follow follow, List<IAstNode> output)
        {
            if (Production == null || (!context.CanMatch(this) && !Production.IsNullable))
            {
                context.Expected = Describe();
                return false;
            }

            context.PushScope();
            try
            {
                return context.Match(Production, follow, output);
            }
            finally
            {
                context.PopScope();
            }
        }
    }
}
