// Part of the working replacement of the editor library (dynamic lexer), written from 002's calls.
using System;
using System.Collections.Generic;
using ActiproSoftware.Text.Utility;

namespace ActiproSoftware.Text.Lexing.Implementation
{
    /// <summary>
    /// A lexer configured by lexical states and pattern groups. At each offset it tries, in this order: the end of
    /// the scope it is in; the start of each child state's scopes (entering that state); the current state's pattern
    /// groups in declaration order (the first that matches makes the token). Text that nothing matches becomes one
    /// token of the state's default token id. Tokens of a scope's delimiters belong to the scope's state.
    /// </summary>
    public class DynamicLexer : IMergableLexer
    {
        /// <summary>The key of the state the lexer starts in.</summary>
        private const string DefaultLexicalStateKey = "Default";

        public DynamicLexer()
        {
            DefaultLexicalState = new DynamicLexicalState(0, DefaultLexicalStateKey);
            LexicalStates = new KeyedObservableCollection<DynamicLexicalState> { DefaultLexicalState };
        }

        /// <summary>The lexer's states, found by key; the <see cref="DefaultLexicalState"/> is one of them.</summary>
        public IKeyedObservableCollection<DynamicLexicalState> LexicalStates { get; }

        /// <summary>The state the lexer starts in, keyed "Default".</summary>
        public DynamicLexicalState DefaultLexicalState { get; }

        public IList<IToken> Tokenize(ITextBufferReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException(nameof(reader));
            }

            return Tokenize(reader.GetSubstring(0, reader.Length));
        }

        public bool IsInsignificant(IToken token) => token is LexerToken lexerToken && lexerToken.IsInsignificant;

        /// <summary>The tokens of <paramref name="text"/>, covering all of it.</summary>
        internal IList<IToken> Tokenize(string text)
        {
            text = text ?? string.Empty;
            var tokens = new List<IToken>();
            var outerScopes = new Stack<KeyValuePair<DynamicLexicalState, DynamicLexicalScope>>();
            DynamicLexicalState state = DefaultLexicalState;
            DynamicLexicalScope scope = null;
            int unmatchedStart = -1;
            int offset = 0;

            void FlushUnmatched()
            {
                if (unmatchedStart >= 0)
                {
                    tokens.Add(new LexerToken(state.DefaultTokenId, state.DefaultTokenKey, unmatchedStart, offset, state.Id, false));
                    unmatchedStart = -1;
                }
            }

            while (offset < text.Length)
            {
                int length;
                DynamicLexicalPatternGroup end = scope?.EndLexicalPatternGroup;
                if (end != null && (length = end.Match(text, offset)) > 0)
                {
                    FlushUnmatched();
                    tokens.Add(new LexerToken(end.TokenId, end.TokenKey, offset, offset + length, state.Id, false));
                    offset += length;
                    KeyValuePair<DynamicLexicalState, DynamicLexicalScope> outer = outerScopes.Pop();
                    state = outer.Key;
                    scope = outer.Value;
                    continue;
                }

                if (TryEnterChildState(text, offset, state, out DynamicLexicalState child, out DynamicLexicalScope childScope, out length))
                {
                    FlushUnmatched();
                    DynamicLexicalPatternGroup start = childScope.StartLexicalPatternGroup;
                    tokens.Add(new LexerToken(start.TokenId, start.TokenKey, offset, offset + length, child.Id, false));
                    offset += length;
                    outerScopes.Push(new KeyValuePair<DynamicLexicalState, DynamicLexicalScope>(state, scope));
                    state = child;
                    scope = childScope;
                    continue;
                }

                DynamicLexicalPatternGroup group = MatchGroup(text, offset, state, out length);
                if (group != null)
                {
                    FlushUnmatched();
                    bool insignificant = outerScopes.Count == 0 && IsBlank(text, offset, length);
                    tokens.Add(new LexerToken(group.TokenId, group.TokenKey, offset, offset + length, state.Id, insignificant));
                    offset += length;
                    continue;
                }

                if (unmatchedStart < 0)
                {
                    unmatchedStart = offset;
                }

                offset++;
            }

            FlushUnmatched();
            return tokens;
        }

        private static bool TryEnterChildState(string text, int offset, DynamicLexicalState state,
            out DynamicLexicalState child, out DynamicLexicalScope scope, out int length)
        {
            foreach (DynamicLexicalState candidate in state.ChildLexicalStates)
            {
                foreach (DynamicLexicalScope candidateScope in candidate.LexicalScopes)
                {
                    DynamicLexicalPatternGroup start = candidateScope?.StartLexicalPatternGroup;
                    if (start != null && (length = start.Match(text, offset)) > 0)
                    {
                        child = candidate;
                        scope = candidateScope;
                        return true;
                    }
                }
            }

            child = null;
            scope = null;
            length = 0;
            return false;
        }

        private static DynamicLexicalPatternGroup MatchGroup(string text, int offset, DynamicLexicalState state, out int length)
        {
            foreach (DynamicLexicalPatternGroup group in state.LexicalPatternGroups)
            {
                if (group != null && (length = group.Match(text, offset)) > 0)
                {
                    return group;
                }
            }

            length = 0;
            return null;
        }

        /// <summary>Whether the text is whitespace other than line terminators.</summary>
        private static bool IsBlank(string text, int offset, int length)
        {
            for (int i = offset; i < offset + length; i++)
            {
                char c = text[i];
                if (!char.IsWhiteSpace(c) || c == '\n' || c == '\r' || c == '\u2028' || c == '\u2029')
                {
                    return false;
                }
            }

            return true;
        }
    }
}
