// Part of the working replacement of the editor library (text model), written from 002's calls.
using System;
using System.Collections.Generic;

namespace ActiproSoftware.Text.Implementation
{
    /// <summary>
    /// A version of a document's text. Each version keeps the operations that lead to the next one, so offsets and
    /// ranges translate forward and backward along the chain.
    /// </summary>
    public sealed class TextVersion : ITextVersion
    {
        private TextVersion m_next;
        private IList<TextChangeOperation> m_changeToNext;

        public TextVersion(ITextDocument document, int number, int length)
        {
            Document = document;
            Number = number;
            Length = length;
        }

        public ITextDocument Document { get; }
        public int Number { get; }
        public int Length { get; }
        public ITextVersion Next => m_next;

        /// <summary>Links the version made by applying <paramref name="operations"/> (sorted, in this version's offsets).</summary>
        internal void SetNext(TextVersion next, IList<TextChangeOperation> operations)
        {
            m_changeToNext = operations;
            m_next = next;
        }

        public int TranslateOffset(int offset, ITextVersion toVersion, TextOffsetTrackingMode trackingMode)
        {
            if (!(toVersion is TextVersion target))
            {
                return -1;
            }

            if (ReferenceEquals(target, this))
            {
                return offset;
            }

            if (!ReferenceEquals(target.Document, Document))
            {
                // Versions of different documents share no history: the offset stays as it is where it fits.
                return offset <= target.Length ? offset : -1;
            }

            if (Number < target.Number)
            {
                for (TextVersion version = this; version != target; version = version.m_next)
                {
                    if (version.m_next == null)
                    {
                        return -1;
                    }

                    offset = Forward(version.m_changeToNext, offset, trackingMode);
                }

                return offset;
            }

            var chain = new List<TextVersion>();
            for (TextVersion version = target; version != this; version = version.m_next)
            {
                if (version.m_next == null)
                {
                    return -1;
                }

                chain.Add(version);
            }

            for (int i = chain.Count - 1; i >= 0; i--)
            {
                offset = Backward(chain[i].m_changeToNext, offset, trackingMode);
            }

            return offset;
        }

        public TextRange TranslateRange(TextRange textRange, ITextVersion toVersion, TextRangeTrackingModes trackingModes)
        {
            if (textRange.IsDeleted)
            {
                return TextRange.Deleted;
            }

            var startMode = (trackingModes & TextRangeTrackingModes.ExpandFirstEdge) != 0 ? TextOffsetTrackingMode.Negative : TextOffsetTrackingMode.Positive;
            var endMode = (trackingModes & TextRangeTrackingModes.ExpandLastEdge) != 0 ? TextOffsetTrackingMode.Positive : TextOffsetTrackingMode.Negative;
            if (textRange.IsZeroLength)
            {
                endMode = startMode;
            }

            int start = TranslateOffset(textRange.StartOffset, toVersion, startMode);
            int end = TranslateOffset(textRange.EndOffset, toVersion, endMode);
            if (start < 0 || end < 0)
            {
                return TextRange.Deleted;
            }

            if (end < start)
            {
                end = start;
            }

            if ((trackingModes & TextRangeTrackingModes.DeleteWhenZeroLength) != 0 && start == end && !textRange.IsZeroLength)
            {
                return TextRange.Deleted;
            }

            return new TextRange(start, end);
        }

        public ITextVersionRange CreateRange(TextRange textRange, TextRangeTrackingModes trackingModes)
            => new TextVersionRange(this, textRange, trackingModes);

        /// <summary>Maps an offset of the text before <paramref name="operations"/> to the text after them.</summary>
        internal static int Forward(IEnumerable<TextChangeOperation> operations, int offset, TextOffsetTrackingMode trackingMode)
        {
            bool negative = trackingMode == TextOffsetTrackingMode.Negative;
            int delta = 0;
            foreach (TextChangeOperation operation in operations)
            {
                int start = operation.StartOffset;
                if (offset < start || offset == start && (operation.DeletionLength > 0 || negative))
                {
                    break;
                }

                if (offset < start + operation.DeletionLength)
                {
                    // Inside deleted text: to the edge of the inserted text.
                    return start + delta + (negative ? 0 : operation.InsertionLength);
                }

                delta += operation.InsertionLength - operation.DeletionLength;
            }

            return offset + delta;
        }

        /// <summary>Maps an offset of the text after <paramref name="operations"/> back to the text before them.</summary>
        internal static int Backward(IEnumerable<TextChangeOperation> operations, int offset, TextOffsetTrackingMode trackingMode)
        {
            var inverse = new List<TextChangeOperation>();
            int delta = 0;
            foreach (TextChangeOperation operation in operations)
            {
                inverse.Add(new TextChangeOperation(null, operation.StartOffset + delta, operation.InsertionLength, operation.DeletedText));
                delta += operation.InsertionLength - operation.DeletionLength;
            }

            return Forward(inverse, offset, trackingMode);
        }

        public override string ToString() => $"v{Number}";
    }

    /// <summary>A range kept in one version, found again in other versions of the document.</summary>
    public sealed class TextVersionRange : ITextVersionRange
    {
        public TextVersionRange(ITextVersion version, TextRange textRange, TextRangeTrackingModes trackingModes)
        {
            Version = version;
            TextRange = textRange;
            TrackingModes = trackingModes;
        }

        public ITextVersion Version { get; }
        public TextRange TextRange { get; }
        public TextRangeTrackingModes TrackingModes { get; }

        public TextSnapshotRange Translate(ITextSnapshot toSnapshot)
        {
            if (toSnapshot == null)
            {
                return TextSnapshotRange.Deleted;
            }

            TextRange range = Version.TranslateRange(TextRange, toSnapshot.Version, TrackingModes);
            return range.IsDeleted ? TextSnapshotRange.Deleted : new TextSnapshotRange(toSnapshot, range);
        }

        public ITextVersionRange TranslateTo(ITextVersion toVersion)
            => new TextVersionRange(toVersion, Version.TranslateRange(TextRange, toVersion, TrackingModes), TrackingModes);
    }
}
