// Part of the working replacement of the editor library (text model), written from 002's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using ActiproSoftware.Text.Exporters;
using ActiproSoftware.Text.Lexing;

namespace ActiproSoftware.Text.Implementation
{
    /// <summary>A document's text at one version; line terminators are '\n'.</summary>
    public class TextSnapshot : ITextSnapshot
    {
        private readonly int[] m_lineStarts;
        private readonly object m_tokensGate = new object();
        private IList<IToken> m_tokens;
        private ILexer m_tokensLexer;

        public TextSnapshot(ITextDocument document, ITextVersion version, string text)
        {
            Document = document;
            Version = version;
            Text = text ?? string.Empty;

            var starts = new List<int> { 0 };
            for (int i = 0; i < Text.Length; i++)
            {
                if (Text[i] == '\n')
                {
                    starts.Add(i + 1);
                }
            }

            m_lineStarts = starts.ToArray();
            Lines = new TextSnapshotLineCollection(this);
        }

        public ITextDocument Document { get; }
        public ITextVersion Version { get; }
        public string Text { get; }
        public int Length => Text.Length;
        public ITextSnapshotLineCollection Lines { get; }
        public TextSnapshotRange SnapshotRange => new TextSnapshotRange(this, 0, Length);

        internal int LineCount => m_lineStarts.Length;

        internal int LineStart(int index) => m_lineStarts[index];

        /// <summary>The end of line <paramref name="index"/> including its terminator.</summary>
        internal int LineEndIncludingTerminator(int index) => index + 1 < m_lineStarts.Length ? m_lineStarts[index + 1] : Length;

        internal int LineEnd(int index) => index + 1 < m_lineStarts.Length ? m_lineStarts[index + 1] - 1 : Length;

        internal int LineIndexFromOffset(int offset)
        {
            offset = Math.Max(0, Math.Min(offset, Length));
            int index = Array.BinarySearch(m_lineStarts, offset);
            return index >= 0 ? index : ~index - 1;
        }

        public string GetSubstring(int offset, int length)
        {
            offset = Math.Max(0, Math.Min(offset, Length));
            return Text.Substring(offset, Math.Max(0, Math.Min(length, Length - offset)));
        }

        public string GetSubstring(TextRange textRange)
            => textRange.IsDeleted ? string.Empty : GetSubstring(textRange.FirstOffset, textRange.LastOffset - textRange.FirstOffset);

        public TextPosition OffsetToPosition(int offset)
        {
            int line = LineIndexFromOffset(offset);
            return new TextPosition(line, Math.Max(0, Math.Min(offset, Length)) - m_lineStarts[line]);
        }

        /// <summary>The offset of <paramref name="position"/>; a character past the line's end gives the line's end.</summary>
        public int PositionToOffset(TextPosition position)
        {
            if (position.Line < 0)
            {
                return 0;
            }

            if (position.Line >= m_lineStarts.Length)
            {
                return Length;
            }

            return Math.Min(m_lineStarts[position.Line] + Math.Max(0, position.Character), LineEnd(position.Line));
        }

        public TextRange PositionRangeToTextRange(TextPositionRange positionRange)
            => new TextRange(PositionToOffset(positionRange.StartPosition), PositionToOffset(positionRange.EndPosition));

        public TextPositionRange TextRangeToPositionRange(TextRange textRange)
            => new TextPositionRange(OffsetToPosition(textRange.StartOffset), OffsetToPosition(textRange.EndOffset));

        public ITextSnapshotReader GetReader(int offset) => new TextSnapshotReader(this, offset);

        public ITextSnapshotReader GetReader(TextPosition position) => GetReader(PositionToOffset(position));

        public ITextBufferReader GetTextBufferReader() => new StringTextBufferReader(Text);

        public ITextChange CreateTextChange(ITextChangeType type) => new TextChange(this, type);

        public string Export(ITextExporter exporter)
        {
            if (exporter == null)
            {
                throw new ArgumentNullException(nameof(exporter));
            }

            return exporter.Export(SnapshotRange);
        }

        /// <summary>The tokens of the whole text, as the document language's lexer finds them (made once per lexer, on first use).</summary>
        public IList<IToken> Tokens
        {
            get
            {
                ILexer lexer = (Document as ICodeDocument)?.Language?.GetService<ILexer>();
                lock (m_tokensGate)
                {
                    if (m_tokens == null || !ReferenceEquals(lexer, m_tokensLexer))
                    {
                        m_tokensLexer = lexer;
                        m_tokens = lexer?.Tokenize(GetTextBufferReader()) ?? new List<IToken>();
                    }

                    return m_tokens;
                }
            }
        }

        public override string ToString() => Text;

        private sealed class TextSnapshotLineCollection : ITextSnapshotLineCollection
        {
            private readonly TextSnapshot m_snapshot;

            public TextSnapshotLineCollection(TextSnapshot snapshot)
            {
                m_snapshot = snapshot;
            }

            public int Count => m_snapshot.LineCount;

            public ITextSnapshotLine this[int index]
            {
                get
                {
                    if (index < 0 || index >= Count)
                    {
                        throw new ArgumentOutOfRangeException(nameof(index));
                    }

                    return new TextSnapshotLine(m_snapshot, index);
                }
            }

            public TextRange GetLineTextRange(int lineIndex) => this[lineIndex].TextRange;

            public ITextSnapshotLine FromOffset(int offset) => this[m_snapshot.LineIndexFromOffset(offset)];

            public IEnumerator<ITextSnapshotLine> GetEnumerator()
            {
                for (int i = 0; i < Count; i++)
                {
                    yield return this[i];
                }
            }

            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }
    }

    /// <summary>One line of a <see cref="TextSnapshot"/>.</summary>
    public sealed class TextSnapshotLine : ITextSnapshotLine, IEquatable<TextSnapshotLine>
    {
        private readonly TextSnapshot m_snapshot;

        internal TextSnapshotLine(TextSnapshot snapshot, int index)
        {
            m_snapshot = snapshot;
            Index = index;
        }

        public ITextSnapshot Snapshot => m_snapshot;
        public int Index { get; }
        public int StartOffset => m_snapshot.LineStart(Index);
        public int EndOffset => m_snapshot.LineEnd(Index);
        public int EndOffsetIncludingLineTerminator => m_snapshot.LineEndIncludingTerminator(Index);
        public int Length => EndOffset - StartOffset;
        public string Text => m_snapshot.GetSubstring(StartOffset, Length);
        public TextRange TextRange => new TextRange(StartOffset, EndOffset);
        public TextSnapshotRange SnapshotRange => new TextSnapshotRange(m_snapshot, TextRange);
        public ITextSnapshotLine NextLine => Index + 1 < m_snapshot.LineCount ? new TextSnapshotLine(m_snapshot, Index + 1) : null;
        public ITextSnapshotLine PreviousLine => Index > 0 ? new TextSnapshotLine(m_snapshot, Index - 1) : null;

        public int IndentAmount
        {
            get
            {
                int tabSize = Math.Max(1, m_snapshot.Document?.TabSize ?? 4);
                int amount = 0;
                string text = m_snapshot.Text;
                for (int i = StartOffset; i < EndOffset; i++)
                {
                    if (text[i] == ' ')
                    {
                        amount++;
                    }
                    else if (text[i] == '\t')
                    {
                        amount += tabSize - amount % tabSize;
                    }
                    else
                    {
                        break;
                    }
                }

                return amount;
            }
        }

        public bool Equals(TextSnapshotLine other) => other != null && other.m_snapshot == m_snapshot && other.Index == Index;
        public override bool Equals(object obj) => Equals(obj as TextSnapshotLine);
        public override int GetHashCode() => m_snapshot.GetHashCode() * 397 ^ Index;
        public override string ToString() => Text;
    }
}
