// Part of the working replacement of the editor library (text model), written from 002's calls.
using System;
using System.Collections.Generic;
using ActiproSoftware.Text.Lexing;

namespace ActiproSoftware.Text.Implementation
{
    /// <summary>
    /// Reads a <see cref="TextSnapshot"/> by character and by token. The current token is the one that holds
    /// <see cref="Offset"/>; at the end of the text it is the last token; in text no token covers, there is none.
    /// </summary>
    public class TextSnapshotReader : ITextSnapshotReader
    {
        private readonly TextSnapshot m_snapshot;
        private readonly IList<IToken> m_tokens;
        private int m_offset;

        public TextSnapshotReader(TextSnapshot snapshot, int offset)
        {
            m_snapshot = snapshot ?? throw new ArgumentNullException(nameof(snapshot));
            m_tokens = snapshot.Tokens;
            Offset = offset;
        }

        public ITextSnapshot Snapshot => m_snapshot;
        public ISyntaxLanguage Language => (m_snapshot.Document as ICodeDocument)?.Language;

        public int Offset
        {
            get => m_offset;
            set => m_offset = Math.Max(0, Math.Min(value, m_snapshot.Length));
        }

        public TextPosition Position => m_snapshot.OffsetToPosition(m_offset);
        public ITextSnapshotLine SnapshotLine => m_snapshot.Lines.FromOffset(m_offset);

        public IToken Token
        {
            get
            {
                int index = CurrentIndex(out _);
                return index >= 0 ? m_tokens[index] : null;
            }
        }

        public string TokenText
        {
            get
            {
                IToken token = Token;
                return token == null ? null : m_snapshot.GetSubstring(token.StartOffset, token.EndOffset - token.StartOffset);
            }
        }

        public char Character => m_offset < m_snapshot.Length ? m_snapshot.Text[m_offset] : '\0';
        public bool IsCharacterWhitespace => m_offset < m_snapshot.Length && char.IsWhiteSpace(m_snapshot.Text[m_offset]);
        public bool IsCharacterLineTerminator => Character == '\n';
        public bool IsAtTokenStart => Token is IToken token && token.StartOffset == m_offset;
        public bool IsAtSnapshotLineStart => SnapshotLine.StartOffset == m_offset;
        public bool IsAtSnapshotLineEnd => SnapshotLine.EndOffset == m_offset;
        public bool IsAtSnapshotStart => m_offset == 0;
        public bool IsAtSnapshotEnd => m_offset >= m_snapshot.Length;

        /// <summary>
        /// The index of the current token, or -1 when none holds the offset; <paramref name="before"/> is the index of
        /// the last token that starts at or before the offset (-1 if none).
        /// </summary>
        private int CurrentIndex(out int before)
        {
            int low = 0, high = m_tokens.Count - 1;
            before = -1;
            while (low <= high)
            {
                int middle = (low + high) / 2;
                if (m_tokens[middle].StartOffset <= m_offset)
                {
                    before = middle;
                    low = middle + 1;
                }
                else
                {
                    high = middle - 1;
                }
            }

            if (before >= 0 && (m_offset < m_tokens[before].EndOffset || m_offset >= m_snapshot.Length))
            {
                return before;
            }

            return -1;
        }

        private int NextIndex()
        {
            int index = CurrentIndex(out int before);
            return index >= 0 ? index + 1 : before + 1;
        }

        private int PreviousIndex()
        {
            int index = CurrentIndex(out int before);
            return index >= 0 ? index - 1 : before;
        }

        public bool GoToNextToken()
        {
            int next = NextIndex();
            if (next < m_tokens.Count)
            {
                m_offset = m_tokens[next].StartOffset;
                return true;
            }

            m_offset = m_snapshot.Length;
            return false;
        }

        public bool GoToNextToken(Func<IToken, bool> predicate)
        {
            while (GoToNextToken())
            {
                if (predicate(Token))
                {
                    return true;
                }
            }

            return false;
        }

        public bool GoToPreviousToken()
        {
            int previous = PreviousIndex();
            if (previous < 0)
            {
                return false;
            }

            m_offset = m_tokens[previous].StartOffset;
            return true;
        }

        public bool GoToPreviousToken(Func<IToken, bool> predicate)
        {
            int start = m_offset;
            while (GoToPreviousToken())
            {
                if (predicate(Token))
                {
                    return true;
                }
            }

            m_offset = start;
            return false;
        }

        public bool GoToPreviousTokenWithId(int tokenId) => GoToPreviousToken(token => token.Id == tokenId);

        public bool GoToPreviousMatchingTokenById(int closeTokenId, int openTokenId)
        {
            int start = m_offset;
            int depth = 0;
            while (GoToPreviousToken())
            {
                int id = Token.Id;
                if (id == openTokenId)
                {
                    if (depth == 0)
                    {
                        return true;
                    }

                    depth--;
                }
                else if (id == closeTokenId)
                {
                    depth++;
                }
            }

            m_offset = start;
            return false;
        }

        public void GoToCurrentTokenStart()
        {
            IToken token = Token;
            if (token != null)
            {
                m_offset = token.StartOffset;
            }
        }

        public void GoToCurrentSnapshotLineStart() => m_offset = SnapshotLine.StartOffset;

        public bool GoToNextSnapshotLineStart()
        {
            ITextSnapshotLine next = SnapshotLine.NextLine;
            m_offset = next?.StartOffset ?? m_snapshot.Length;
            return next != null;
        }

        public bool GoToPreviousWordStart()
        {
            IWordBreakFinder finder = Language?.GetService<IWordBreakFinder>() ?? new DefaultWordBreakFinder();
            int offset = finder.FindPreviousWordStart(m_snapshot, m_offset);
            if (offset == m_offset)
            {
                return false;
            }

            m_offset = offset;
            return true;
        }

        public IToken PeekToken() => Token;

        public IToken PeekTokenReverse()
        {
            int previous = PreviousIndex();
            return previous >= 0 ? m_tokens[previous] : null;
        }

        public IToken ReadToken()
        {
            IToken token = Token;
            GoToNextToken();
            return token;
        }

        public IToken ReadTokenReverse() => GoToPreviousToken() ? Token : null;

        public string PeekText(int length) => m_snapshot.GetSubstring(m_offset, length);

        public string ReadText(int length)
        {
            string text = PeekText(length);
            m_offset += text.Length;
            return text;
        }

        public override string ToString() => $"{m_offset}: {TokenText}";
    }
}
