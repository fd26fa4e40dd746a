// Part of the working replacement of the editor library (text model), written from 002's calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ActiproSoftware.Text.Implementation
{
    /// <summary>
    /// A set of operations given in the offsets of one snapshot. They are kept sorted by offset and may not overlap;
    /// <see cref="Apply"/> hands them to the document, which makes the next snapshot.
    /// </summary>
    public class TextChange : ITextChange
    {
        private readonly List<TextChangeOperation> m_operations = new List<TextChangeOperation>();

        public TextChange(ITextSnapshot snapshot, ITextChangeType type)
        {
            Snapshot = snapshot ?? throw new ArgumentNullException(nameof(snapshot));
            Type = type ?? TextChangeTypes.Custom;
        }

        public ITextChangeType Type { get; }
        public ITextDocument Document => Snapshot.Document;
        public ITextSnapshot Snapshot { get; private set; }
        public IList<ITextChangeOperation> Operations => m_operations.Cast<ITextChangeOperation>().ToList().AsReadOnly();
        public bool IsApplied => NewSnapshot != null;

        /// <summary>The snapshot the change made, once applied.</summary>
        public ITextSnapshot NewSnapshot { get; private set; }

        internal IList<TextChangeOperation> SortedOperations => m_operations;

        public void InsertText(int offset, string text) => ReplaceText(new TextRange(offset), text);

        public void DeleteText(TextRange textRange) => ReplaceText(textRange, string.Empty);

        public void ReplaceText(TextRange textRange, string text)
        {
            if (IsApplied)
            {
                throw new InvalidOperationException("The change is already applied.");
            }

            int start = Math.Min(textRange.StartOffset, textRange.EndOffset);
            int end = Math.Max(textRange.StartOffset, textRange.EndOffset);
            if (start < 0 || end > Snapshot.Length)
            {
                throw new ArgumentOutOfRangeException(nameof(textRange));
            }

            text = Normalize(text ?? string.Empty);
            if (end == start && text.Length == 0)
            {
                return;
            }

            // Sorted by offset; operations at one offset keep the order they were added in.
            int index = m_operations.Count;
            while (index > 0 && m_operations[index - 1].StartOffset > start)
            {
                index--;
            }

            if (index > 0 && m_operations[index - 1].StartOffset + m_operations[index - 1].DeletionLength > start
                || index < m_operations.Count && m_operations[index].StartOffset < end)
            {
                throw new InvalidOperationException("A text change's operations may not overlap.");
            }

            m_operations.Insert(index, new TextChangeOperation(this, start, end - start, text) { DeletedText = Snapshot.GetSubstring(start, end - start) });
        }

        public bool Apply()
        {
            if (IsApplied || m_operations.Count == 0)
            {
                return false;
            }

            if (!(Snapshot.Document is EditorDocument document))
            {
                throw new InvalidOperationException("The snapshot does not belong to a document that can change.");
            }

            return document.ApplyTextChange(this);
        }

        /// <summary>Moves the operations to <paramref name="snapshot"/> (a later one), when the document changed since the change was made.</summary>
        internal void Rebase(ITextSnapshot snapshot)
        {
            var operations = m_operations.ToList();
            m_operations.Clear();
            ITextSnapshot old = Snapshot;
            Snapshot = snapshot;
            foreach (TextChangeOperation operation in operations)
            {
                TextRange range = old.Version.TranslateRange(operation.DeletionTextRange, snapshot.Version, TextRangeTrackingModes.Default);
                if (!range.IsDeleted)
                {
                    ReplaceText(range, operation.InsertedText);
                }
            }
        }

        internal void SetApplied(ITextSnapshot newSnapshot) => NewSnapshot = newSnapshot;

        /// <summary>Converts line terminators to '\n', and tabs to spaces where the document asks for it.</summary>
        private string Normalize(string text)
        {
            text = text.Replace("\r\n", "\n").Replace('\r', '\n');
            if (text.IndexOf('\t') >= 0 && Document != null && Document.AutoConvertTabsToSpaces
                && Type != TextChangeTypes.SetText && Type != TextChangeTypes.Undo && Type != TextChangeTypes.Redo)
            {
                text = text.Replace("\t", new string(' ', Math.Max(1, Document.TabSize)));
            }

            return text;
        }

        public override string ToString() => $"{Type.Key}: {m_operations.Count} operation(s)";
    }

    /// <summary>One replacement of a text change.</summary>
    public class TextChangeOperation : ITextChangeOperation
    {
        private readonly TextChange m_change;

        internal TextChangeOperation(TextChange change, int startOffset, int deletionLength, string insertedText)
        {
            m_change = change;
            StartOffset = startOffset;
            DeletionLength = deletionLength;
            InsertedText = insertedText ?? string.Empty;
            DeletedText = new string(' ', deletionLength);
        }

        public int StartOffset { get; }
        public int DeletionLength { get; }
        public int InsertionLength => InsertedText.Length;
        public string DeletedText { get; internal set; }
        public string InsertedText { get; }
        public TextRange DeletionTextRange => new TextRange(StartOffset, StartOffset + DeletionLength);

        public TextPosition StartPosition => m_change.Snapshot.OffsetToPosition(StartOffset);
        public TextPosition DeletionEndPosition => m_change.Snapshot.OffsetToPosition(StartOffset + DeletionLength);

        public TextPosition InsertionEndPosition
        {
            get
            {
                int delta = 0;
                foreach (TextChangeOperation operation in m_change.SortedOperations)
                {
                    if (operation == this)
                    {
                        break;
                    }

                    delta += operation.InsertionLength - operation.DeletionLength;
                }

                int end = StartOffset + delta + InsertionLength;
                if (m_change.NewSnapshot != null)
                {
                    return m_change.NewSnapshot.OffsetToPosition(end);
                }

                // Not applied yet: from the start position, the earlier operations' line counts and the inserted text.
                int lines = 0;
                foreach (TextChangeOperation operation in m_change.SortedOperations)
                {
                    if (operation == this)
                    {
                        break;
                    }

                    lines += Count(operation.InsertedText) - Count(operation.DeletedText);
                }

                TextPosition start = StartPosition;
                int newLines = Count(InsertedText);
                int character = newLines == 0 ? start.Character + InsertionLength : InsertionLength - InsertedText.LastIndexOf('\n') - 1;
                return new TextPosition(start.Line + lines + newLines, character);
            }
        }

        private static int Count(string text) => text.Count(c => c == '\n');

        public override string ToString() => $"{StartOffset}: -{DeletionLength} +\"{InsertedText}\"";
    }
}
