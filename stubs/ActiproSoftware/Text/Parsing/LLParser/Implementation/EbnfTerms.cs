// Part of the working replacement of the editor library (parser framework), written from 002's calls.
using System.Collections.Generic;
using System.Linq;
using ActiproSoftware.Text.Parsing.Implementation;

namespace ActiproSoftware.Text.Parsing.LLParser.Implementation
{
    /// <summary>Terms matched one after the other.</summary>
    internal sealed class EbnfSequence : EbnfTerm
    {
        private EbnfSequence(IReadOnlyList<EbnfTerm> items)
        {
            Items = items;
        }

        public IReadOnlyList<EbnfTerm> Items { get; }

        public static EbnfTerm Create(EbnfTerm left, EbnfTerm right) => new EbnfSequence(Parts(left).Concat(Parts(right)).ToList());

        private static IEnumerable<EbnfTerm> Parts(EbnfTerm term) => term is EbnfSequence sequence && sequence.IsPlain ? sequence.Items : new[] { term };

        internal override string Describe() => Items[0].Describe();

        internal override bool ComputeNullable(HashSet<NonTerminal> visiting) => Items.All(item => item.ComputeNullable(visiting));

        internal override FirstSet ComputeFirst(HashSet<NonTerminal> visiting)
        {
            var first = new FirstSet();
            foreach (EbnfTerm item in Items)
            {
                first.Add(item.ComputeFirst(visiting));
                if (!item.IsNullable)
                {
                    break;
                }
            }

            return first;
        }

        internal override bool CanMatchDynamic(LLParserContext context)
        {
            foreach (EbnfTerm item in Items)
            {
                if (context.CanMatch(item))
                {
                    return true;
                }

                if (!item.IsNullable)
                {
                    return false;
                }
            }

            return false;
        }

        internal override bool MatchCore(LLParserContext context, Follow follow, List<IAstNode> output)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                if (!context.Match(Items[i], new Follow(Items, i + 1, false, follow), output))
                {
                    return false;
                }
            }

            return true;
        }
    }

    /// <summary>Terms of which the first that can start at the look-ahead token is matched.</summary>
    internal sealed class EbnfAlternation : EbnfTerm
    {
        private EbnfAlternation(IReadOnlyList<EbnfTerm> items)
        {
            Items = items;
        }

        public IReadOnlyList<EbnfTerm> Items { get; }

        public static EbnfTerm Create(EbnfTerm left, EbnfTerm right) => new EbnfAlternation(Parts(left).Concat(Parts(right)).ToList());

        private static IEnumerable<EbnfTerm> Parts(EbnfTerm term) => term is EbnfAlternation alternation && alternation.IsPlain ? alternation.Items : new[] { term };

        internal override string Describe() => Items[0].Describe();

        internal override bool ComputeNullable(HashSet<NonTerminal> visiting) => Items.Any(item => item.ComputeNullable(visiting));

        internal override FirstSet ComputeFirst(HashSet<NonTerminal> visiting)
        {
            var first = new FirstSet();
            foreach (EbnfTerm item in Items)
            {
                first.Add(item.ComputeFirst(visiting));
            }

            return first;
        }

        internal override bool CanMatchDynamic(LLParserContext context) => Items.Any(context.CanMatch);

        internal override bool MatchCore(LLParserContext context, Follow follow, List<IAstNode> output)
        {
            EbnfTerm chosen = Items.FirstOrDefault(context.CanMatch) ?? Items.FirstOrDefault(item => item.IsNullable);
            if (chosen == null)
            {
                context.Expected = Describe();
                return false;
            }

            return context.Match(chosen, follow, output);
        }
    }

    /// <summary>A term matched between <see cref="Minimum"/> and <see cref="Maximum"/> times, while it can start.</summary>
    internal sealed class EbnfQuantifier : EbnfTerm
    {
        public EbnfQuantifier(EbnfTerm child, int minimum, int maximum)
        {
            Child = child;
            Minimum = minimum;
            Maximum = maximum;
        }

        public EbnfTerm Child { get; }

        public int Minimum { get; }

        public int Maximum { get; }

        internal override string Describe() => Child.Describe();

        internal override bool ComputeNullable(HashSet<NonTerminal> visiting) => Minimum == 0 || Child.ComputeNullable(visiting);

        internal override FirstSet ComputeFirst(HashSet<NonTerminal> visiting) => Child.ComputeFirst(visiting);

        internal override bool CanMatchDynamic(LLParserContext context) => context.CanMatch(Child);

        /// <summary>
        /// A repetition makes one node whose children are the nodes of its rounds. When the look-ahead token can
        /// neither start another round nor follow the repetition, the child's error handler (if it has one) is run
        /// to recover, and the repetition goes on if it moved past tokens.
        /// </summary>
        internal override bool MatchCore(LLParserContext context, Follow follow, List<IAstNode> output)
        {
            bool repeats = Maximum > 1;
            int start = context.LookAheadStart;
            int lastEnd = context.LastEnd;
            List<IAstNode> rounds = repeats ? new List<IAstNode>() : output;
            Follow roundFollow = repeats ? new Follow(new[] { Child }, 0, true, follow) : follow;
            int count = 0;
            while (count < Maximum)
            {
                int position = context.Position;
                if (context.CanMatch(Child) || count < Minimum)
                {
                    if (!context.Match(Child, roundFollow, rounds))
                    {
                        return false;
                    }

                    count++;
                    if (context.Position == position)
                    {
                        break;
                    }

                    continue;
                }

                if (!repeats || context.IsAtEnd || follow.CanMatch(context) || Child.ErrorPolicy != ErrorPolicy.Handler)
                {
                    break;
                }

                Child.ErrorHandler(context);
                if (context.Position == position)
                {
                    break;
                }
            }

            if (repeats)
            {
                var node = new DefaultAstNode();
                foreach (IAstNode round in rounds)
                {
                    node.Children.Add(round);
                }

                context.SetRange(node, start, lastEnd);
                output.Add(node);
            }

            return true;
        }
    }

    /// <summary>A symbol used in a production with a label or an error policy of its own.</summary>
    internal sealed class EbnfSymbolReference : EbnfTerm
    {
        public EbnfSymbolReference(Symbol symbol)
        {
            Symbol = symbol;
        }

        public Symbol Symbol { get; }

        internal override string Describe() => Symbol.Describe();

        internal override bool ComputeNullable(HashSet<NonTerminal> visiting) => Symbol.ComputeNullable(visiting);

        internal override FirstSet ComputeFirst(HashSet<NonTerminal> visiting) => Symbol.ComputeFirst(visiting);

        internal override bool CanMatchDynamic(LLParserContext context) => context.CanMatch(Symbol);

        internal override bool MatchCore(LLParserContext context, Follow follow, List<IAstNode> output) => Symbol.MatchCore(context, follow, output);
    }

    /// <summary>A term with the tree construction node that makes its node(s).</summary>
    internal sealed class EbnfConstruction : EbnfTerm
    {
        public EbnfConstruction(EbnfTerm term, ITreeConstructionNode node)
        {
            Term = term;
            Node = node;
        }

        public EbnfTerm Term { get; }

        public ITreeConstructionNode Node { get; }

        internal override string Describe() => Term.Describe();

        internal override bool ComputeNullable(HashSet<NonTerminal> visiting) => Term.ComputeNullable(visiting);

        internal override FirstSet ComputeFirst(HashSet<NonTerminal> visiting) => Term.ComputeFirst(visiting);

        internal override bool CanMatchDynamic(LLParserContext context) => context.CanMatch(Term);

        /// <summary>
        /// Matches the term in a label scope of its own, then makes the node(s) from the labels and the nodes of
        /// the term's elements; a made node without offsets gets those of the match.
        /// </summary>
        internal override bool MatchCore(LLParserContext context, Follow follow, List<IAstNode> output)
        {
            int start = context.LookAheadStart;
            int lastEnd = context.LastEnd;
            var matches = new List<IAstNode>();
            ConstructionScope scope = context.PushScope();
            try
            {
                if (!context.Match(Term, follow, matches))
                {
                    return false;
                }
            }
            finally
            {
                context.PopScope();
            }

            if (Node == null)
            {
                return true;
            }

            scope.Matches = matches;
            scope.EndOffset = context.LastEnd != lastEnd ? context.LastEnd : start;
            scope.StartOffset = System.Math.Min(start, scope.EndOffset);
            foreach (IAstNode node in TreeConstructionNodeBase.Evaluate(Node, scope))
            {
                if (node != null)
                {
                    if (!node.StartOffset.HasValue || !node.EndOffset.HasValue)
                    {
                        node.StartOffset = scope.StartOffset;
                        node.EndOffset = scope.EndOffset;
                    }

                    output.Add(node);
                }
            }

            return true;
        }
    }
}
