// Part of the working replacement of the editor library (text model), written from 002's calls.
using System;

namespace ActiproSoftware.Text
{
    /// <summary>A range of offsets in a given snapshot.</summary>
    public struct TextSnapshotRange : IEquatable<TextSnapshotRange>
    {
        public TextSnapshotRange(ITextSnapshot snapshot, int startOffset, int endOffset)
            : this(snapshot, new TextRange(startOffset, endOffset)) { }

        public TextSnapshotRange(ITextSnapshot snapshot, int offset)
            : this(snapshot, new TextRange(offset)) { }

        public TextSnapshotRange(ITextSnapshot snapshot, TextRange textRange)
        {
            Snapshot = snapshot;
            TextRange = snapshot == null ? TextRange.Deleted : Clamp(snapshot, textRange);
        }

        /// <summary>The zero-length range at <paramref name="snapshotOffset"/>.</summary>
        public TextSnapshotRange(TextSnapshotOffset snapshotOffset)
            : this(snapshotOffset.Snapshot, new TextRange(snapshotOffset.Offset)) { }

        public TextSnapshotRange(TextSnapshotOffset startOffset, TextSnapshotOffset endOffset)
            : this(startOffset.Snapshot, new TextRange(startOffset.Offset, endOffset.TranslateTo(startOffset.Snapshot).Offset)) { }

        public static TextSnapshotRange Deleted => new TextSnapshotRange(null, TextRange.Deleted);

        public static TextSnapshotRange FromSpan(ITextSnapshot snapshot, int startOffset, int length)
            => new TextSnapshotRange(snapshot, startOffset, startOffset + length);

        public ITextSnapshot Snapshot { get; }
        public TextRange TextRange { get; }
        public int StartOffset => TextRange.StartOffset;
        public int EndOffset => TextRange.EndOffset;
        public int Length => TextRange.Length;
        public bool IsDeleted => Snapshot == null || TextRange.IsDeleted;
        public bool IsZeroLength => TextRange.IsZeroLength;
        public string Text => IsDeleted ? null : Snapshot.GetSubstring(TextRange);

        public TextSnapshotOffset StartSnapshotOffset => new TextSnapshotOffset(Snapshot, StartOffset);
        public TextSnapshotOffset EndSnapshotOffset => new TextSnapshotOffset(Snapshot, EndOffset);
        public TextPosition StartPosition => IsDeleted ? TextPosition.Empty : Snapshot.OffsetToPosition(StartOffset);
        public TextPosition EndPosition => IsDeleted ? TextPosition.Empty : Snapshot.OffsetToPosition(EndOffset);
        public TextPositionRange PositionRange => new TextPositionRange(StartPosition, EndPosition);
        public ITextSnapshotLine StartLine => IsDeleted ? null : Snapshot.Lines.FromOffset(StartOffset);
        public ITextSnapshotLine EndLine => IsDeleted ? null : Snapshot.Lines.FromOffset(EndOffset);

        public bool Contains(int offset) => !IsDeleted && offset >= TextRange.FirstOffset && offset <= TextRange.LastOffset;

        public TextSnapshotRange TranslateTo(ITextSnapshot toSnapshot) => TranslateTo(toSnapshot, TextRangeTrackingModes.Default);

        public TextSnapshotRange TranslateTo(ITextSnapshot toSnapshot, TextRangeTrackingModes trackingModes)
        {
            if (IsDeleted || toSnapshot == null)
            {
                return Deleted;
            }

            if (ReferenceEquals(Snapshot, toSnapshot))
            {
                return this;
            }

            TextRange range = Snapshot.Version.TranslateRange(TextRange, toSnapshot.Version, trackingModes);
            return range.IsDeleted ? Deleted : new TextSnapshotRange(toSnapshot, range);
        }

        /// <summary>The offsets of the range, without its snapshot.</summary>
        public static implicit operator TextRange(TextSnapshotRange snapshotRange) => snapshotRange.TextRange;

        private static TextRange Clamp(ITextSnapshot snapshot, TextRange range)
        {
            if (range.IsDeleted)
            {
                return TextRange.Deleted;
            }

            return new TextRange(Math.Min(range.StartOffset, snapshot.Length), Math.Min(range.EndOffset, snapshot.Length));
        }

        public bool Equals(TextSnapshotRange other) => ReferenceEquals(Snapshot, other.Snapshot) && TextRange == other.TextRange;
        public override bool Equals(object obj) => obj is TextSnapshotRange other && Equals(other);
        public override int GetHashCode() => (Snapshot?.GetHashCode() ?? 0) * 397 ^ TextRange.GetHashCode();
        public static bool operator ==(TextSnapshotRange a, TextSnapshotRange b) => a.Equals(b);
        public static bool operator !=(TextSnapshotRange a, TextSnapshotRange b) => !a.Equals(b);
        public override string ToString() => IsDeleted ? "(deleted)" : TextRange.ToString();
    }
}
