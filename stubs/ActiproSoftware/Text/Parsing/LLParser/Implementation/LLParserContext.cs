// Part of the working replacement of the editor library (parser framework), written from 002's calls.
using System;
using System.Collections.Generic;
using ActiproSoftware.Text.Lexing;
using ActiproSoftware.Text.Parsing.Implementation;

namespace ActiproSoftware.Text.Parsing.LLParser.Implementation
{
    /// <summary>
    /// A running parse: a recursive-descent match of the grammar over the token reader. A term is chosen by the
    /// tokens that can start it (or by a rule's can-match callback); a failed term is handled by its error policy or
    /// fails the enclosing term.
    /// </summary>
    internal sealed class LLParserContext : IParserState
    {
        private readonly string m_text;
        private readonly Stack<ConstructionScope> m_scopes = new Stack<ConstructionScope>();
        private readonly HashSet<int> m_errorOffsets = new HashSet<int>();

        public LLParserContext(ITokenReader tokenReader, string text)
        {
            TokenReader = tokenReader ?? throw new ArgumentNullException(nameof(tokenReader));
            m_text = text ?? string.Empty;
        }

        public ITokenReader TokenReader { get; }

        public string Text => m_text;

        /// <summary>The errors found, each with the offsets it is about.</summary>
        public List<ErrorRecord> Errors { get; } = new List<ErrorRecord>();

        /// <summary>The root node the parse made.</summary>
        public IAstNode Ast { get; private set; }

        /// <summary>What the last failed term stood for.</summary>
        public string Expected { get; set; }

        /// <summary>The end offset of the last token a terminal matched.</summary>
        public int LastEnd { get; private set; }

        public int LookAheadId => TokenReader.LookAheadToken?.Id ?? int.MinValue;

        /// <summary>The start offset of the look-ahead token (the text's length at the end).</summary>
        public int LookAheadStart => TokenReader.LookAheadToken?.StartOffset ?? m_text.Length;

        /// <summary>Changes as tokens are read: compared before and after a step to see whether it moved on.</summary>
        public int Position => TokenReader.LookAheadToken?.StartOffset ?? int.MaxValue;

        public bool IsAtEnd => TokenReader.LookAheadToken == null;

        public void ReportError(ParseErrorLevel level, string description, IToken token)
        {
            int start = token?.StartOffset ?? m_text.Length;
            int end = token?.EndOffset ?? m_text.Length;
            if (m_errorOffsets.Add(start))
            {
                Errors.Add(new ErrorRecord(new TextRange(start, end), level, description));
            }
        }

        /// <summary>Matches the whole text with <paramref name="root"/>'s production (tried even where its first tokens are missing).</summary>
        public void Parse(NonTerminal root)
        {
            if (root == null)
            {
                throw new InvalidOperationException("The grammar has no root rule.");
            }

            var output = new List<IAstNode>();
            PushScope();
            if (!Match(root.Production ?? root, Follow.End, output))
            {
                ReportError(ParseErrorLevel.Error, Expected + " expected", TokenReader.LookAheadToken);
            }
            else if (!IsAtEnd)
            {
                ReportError(ParseErrorLevel.Error, "end of text expected", TokenReader.LookAheadToken);
            }

            PopScope();
            Ast = output.Count > 0 ? output[0] : null;
            (Ast as AstNodeBase)?.AdoptDescendants();
        }

        public static bool CanMatch(EbnfTerm term, IParserState state)
        {
            var context = state as LLParserContext ?? throw new ArgumentException("The state of a running parse is expected.", nameof(state));
            return context.CanMatch(term);
        }

        public bool CanMatch(EbnfTerm term)
        {
            FirstSet first = term.First;
            if (!first.Dynamic)
            {
                IToken token = TokenReader.LookAheadToken;
                return token != null && first.Ids.Contains(token.Id);
            }

            return term.CanMatchDynamic(this);
        }

        /// <summary>Matches <paramref name="term"/> and applies its error policy; binds its label to the node(s) it made.</summary>
        public bool Match(EbnfTerm term, Follow follow, List<IAstNode> output)
        {
            int outputStart = output.Count;
            bool matched = term.MatchCore(this, follow, output);
            if (!matched)
            {
                matched = HandleError(term, out bool dropNodes);
                if (matched && dropNodes)
                {
                    output.RemoveRange(outputStart, output.Count - outputStart);
                }
            }

            if (matched && term.Label != null && output.Count > outputStart)
            {
                m_scopes.Peek().Bind(term.Label, output.Count == outputStart + 1 ? output[outputStart] : Group(output, outputStart));
            }

            return matched;
        }

        /// <summary>Reads the look-ahead token and returns its node (its text as value, its offsets).</summary>
        public IAstNode Consume()
        {
            IToken token = TokenReader.Advance();
            LastEnd = token.EndOffset;
            return new DefaultAstNode(GetText(token)) { StartOffset = token.StartOffset, EndOffset = token.EndOffset };
        }

        public ConstructionScope PushScope()
        {
            var scope = new ConstructionScope();
            m_scopes.Push(scope);
            return scope;
        }

        public void PopScope() => m_scopes.Pop();

        /// <summary>Gives <paramref name="node"/> the offsets from <paramref name="start"/> to the last token read since <paramref name="lastEndBefore"/> was the last end.</summary>
        public void SetRange(IAstNode node, int start, int lastEndBefore)
        {
            int end = LastEnd != lastEndBefore ? LastEnd : start;
            node.StartOffset = Math.Min(start, end);
            node.EndOffset = end;
        }

        private bool HandleError(EbnfTerm term, out bool dropNodes)
        {
            dropNodes = false;
            switch (term.ErrorPolicy)
            {
                case ErrorPolicy.Continue:
                    ReportError(ParseErrorLevel.Error, (Expected ?? term.Describe()) + " expected", TokenReader.LookAheadToken);
                    return true;
                case ErrorPolicy.NoReport:
                    return true;
                case ErrorPolicy.Ignore:
                    dropNodes = true;
                    return true;
                case ErrorPolicy.Handler:
                    dropNodes = term.ErrorHandler(this) == ParserErrorResults.Ignore;
                    return true;
                default:
                    return false;
            }
        }

        private static IAstNode Group(List<IAstNode> output, int start)
        {
            var group = new DefaultAstNode();
            for (int i = start; i < output.Count; i++)
            {
                group.Children.Add(output[i]);
            }

            group.StartOffset = output[start].StartOffset;
            group.EndOffset = output[output.Count - 1].EndOffset;
            return group;
        }

        private string GetText(IToken token)
        {
            int start = Math.Max(0, Math.Min(token.StartOffset, m_text.Length));
            return m_text.Substring(start, Math.Max(0, Math.Min(token.EndOffset, m_text.Length) - start));
        }

        /// <summary>An error found, with the offsets it is about.</summary>
        internal sealed class ErrorRecord
        {
            public ErrorRecord(TextRange range, ParseErrorLevel level, string description)
            {
                Range = range;
                Level = level;
                Description = description;
            }

            public TextRange Range { get; }
            public ParseErrorLevel Level { get; }
            public string Description { get; }
        }
    }
}
