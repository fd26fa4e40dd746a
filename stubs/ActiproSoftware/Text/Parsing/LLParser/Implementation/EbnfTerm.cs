// Part of the working replacement of the editor library (parser framework), written from 002's calls.
using System;
using System.Collections.Generic;

namespace ActiproSoftware.Text.Parsing.LLParser.Implementation
{
    /// <summary>
    /// A term of a grammar production: a symbol, or terms joined with <c>+</c> (in sequence) or <c>|</c> (first
    /// alternative that can start wins), repeated, labelled, given an error policy, or given a tree construction
    /// node with <c>&gt;</c>. The methods return the term to use in the production (a symbol is wrapped first, so the
    /// symbol itself stays as it was).
    /// </summary>
    public abstract class EbnfTerm
    {
        private bool? m_isNullable;
        private FirstSet m_first;

        internal EbnfTerm()
        {
        }

        /// <summary>The label under which the nodes this term makes are found by <c>Grammar.AstFrom</c> and <c>Grammar.AstChildrenFrom</c>.</summary>
        internal string Label { get; private set; }

        internal ErrorPolicy ErrorPolicy { get; private set; }

        internal Func<IParserState, IParserErrorResult> ErrorHandler { get; private set; }

        /// <summary>When the term fails, <paramref name="handler"/> reports and recovers; parsing then goes on after the term.</summary>
        public EbnfTerm OnError(Func<IParserState, IParserErrorResult> handler)
        {
            EbnfTerm term = ToDecoratable();
            term.ErrorPolicy = ErrorPolicy.Handler;
            term.ErrorHandler = handler ?? throw new ArgumentNullException(nameof(handler));
            return term;
        }

        /// <summary>When the term fails, "<c>X expected</c>" is reported and parsing goes on after the term.</summary>
        public EbnfTerm OnErrorContinue() => WithPolicy(ErrorPolicy.Continue);

        /// <summary>When the term fails, nothing is reported and parsing goes on after the term, without what it built.</summary>
        public EbnfTerm OnErrorIgnore() => WithPolicy(ErrorPolicy.Ignore);

        /// <summary>When the term fails, nothing is reported and parsing goes on after the term.</summary>
        public EbnfTerm OnErrorNoReport() => WithPolicy(ErrorPolicy.NoReport);

        /// <summary>The term, or nothing.</summary>
        public EbnfTerm Optional() => new EbnfQuantifier(this, 0, 1);

        /// <summary>The term repeated while it can start; the repetition makes one node whose children are the nodes of the rounds.</summary>
        public EbnfTerm ZeroOrMore() => new EbnfQuantifier(this, 0, int.MaxValue);

        public EbnfTerm SetLabel(string label)
        {
            EbnfTerm term = ToDecoratable();
            term.Label = label;
            return term;
        }

        public static EbnfTerm operator +(EbnfTerm left, EbnfTerm right) => EbnfSequence.Create(left, right);

        public static EbnfTerm operator |(EbnfTerm left, EbnfTerm right) => EbnfAlternation.Create(left, right);

        /// <summary>The term, making the node(s) <paramref name="node"/> says once it matched (nothing if null).</summary>
        public static EbnfTerm operator >(EbnfTerm term, ITreeConstructionNode node) => new EbnfConstruction(term, node);

        /// <summary>Not a grammar operator (C# only requires it beside <c>&gt;</c>).</summary>
        public static EbnfTerm operator <(EbnfTerm term, ITreeConstructionNode node)
            => throw new NotSupportedException("A tree construction node follows its term with '>'.");

        /// <summary>Whether the term can match no token at all (error policies aside).</summary>
        internal bool IsNullable => m_isNullable ?? (m_isNullable = ComputeNullable(new HashSet<NonTerminal>())).Value;

        /// <summary>The token ids that can start the term, and whether a can-match callback decides instead.</summary>
        internal FirstSet First => m_first ?? (m_first = ComputeFirst(new HashSet<NonTerminal>()));

        /// <summary>What the term stands for in an "X expected" message.</summary>
        internal abstract string Describe();

        internal abstract bool ComputeNullable(HashSet<NonTerminal> visiting);

        internal abstract FirstSet ComputeFirst(HashSet<NonTerminal> visiting);

        /// <summary>Whether the term can start at the look-ahead token, for a term whose start a callback decides.</summary>
        internal abstract bool CanMatchDynamic(LLParserContext context);

        /// <summary>Matches the term (its error policy aside), adding the nodes it makes to <paramref name="output"/>.</summary>
        internal abstract bool MatchCore(LLParserContext context, Follow follow, List<IAstNode> output);

        /// <summary>The term that decorations change: the term itself, or a new reference for a symbol.</summary>
        internal virtual EbnfTerm ToDecoratable() => this;

        /// <summary>Whether the term carries no label and no error policy (so it can be merged into a larger sequence or alternation).</summary>
        internal bool IsPlain => Label == null && ErrorPolicy == ErrorPolicy.None;

        private EbnfTerm WithPolicy(ErrorPolicy policy)
        {
            EbnfTerm term = ToDecoratable();
            term.ErrorPolicy = policy;
            term.ErrorHandler = null;
            return term;
        }
    }

    /// <summary>What happens when a term fails to match.</summary>
    internal enum ErrorPolicy
    {
        None,
        Continue,
        Ignore,
        NoReport,
        Handler
    }

    /// <summary>The token ids that can start a term; <see cref="Dynamic"/> when a can-match callback takes part.</summary>
    internal sealed class FirstSet
    {
        public HashSet<int> Ids { get; } = new HashSet<int>();

        public bool Dynamic { get; set; }

        public void Add(FirstSet other)
        {
            Ids.UnionWith(other.Ids);
            Dynamic |= other.Dynamic;
        }
    }
}
