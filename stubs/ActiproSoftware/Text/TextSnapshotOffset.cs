// Part of the working replacement of the editor library (text model), written from 002's calls.
using System;

namespace ActiproSoftware.Text
{
    /// <summary>An offset in a given snapshot.</summary>
    public struct TextSnapshotOffset : IEquatable<TextSnapshotOffset>
    {
        public TextSnapshotOffset(ITextSnapshot snapshot, int offset)
        {
            Snapshot = snapshot;
            Offset = offset;
        }

        public static TextSnapshotOffset Deleted => new TextSnapshotOffset(null, -1);

        public ITextSnapshot Snapshot { get; }
        public int Offset { get; }

        /// <summary>True when there is no snapshot or the offset lies outside it.</summary>
        public bool IsDeleted => Snapshot == null || Offset < 0 || Offset > Snapshot.Length;

        public ITextSnapshotLine Line => IsDeleted ? null : Snapshot.Lines.FromOffset(Offset);
        public TextPosition Position => IsDeleted ? TextPosition.Empty : Snapshot.OffsetToPosition(Offset);
        public char Character => IsDeleted || Offset >= Snapshot.Length ? '\0' : Snapshot.Text[Offset];

        public TextSnapshotOffset TranslateTo(ITextSnapshot toSnapshot) => TranslateTo(toSnapshot, TextOffsetTrackingMode.Default);

        public TextSnapshotOffset TranslateTo(ITextSnapshot toSnapshot, TextOffsetTrackingMode trackingMode)
        {
            if (IsDeleted || toSnapshot == null)
            {
                return Deleted;
            }

            if (ReferenceEquals(Snapshot, toSnapshot))
            {
                return this;
            }

            int offset = Snapshot.Version.TranslateOffset(Offset, toSnapshot.Version, trackingMode);
            return offset < 0 ? Deleted : new TextSnapshotOffset(toSnapshot, offset);
        }

        public static explicit operator int(TextSnapshotOffset snapshotOffset) => snapshotOffset.Offset;

        public bool Equals(TextSnapshotOffset other) => ReferenceEquals(Snapshot, other.Snapshot) && Offset == other.Offset;
        public override bool Equals(object obj) => obj is TextSnapshotOffset other && Equals(other);
        public override int GetHashCode() => (Snapshot?.GetHashCode() ?? 0) * 397 ^ Offset;
        public static bool operator ==(TextSnapshotOffset a, TextSnapshotOffset b) => a.Equals(b);
        public static bool operator !=(TextSnapshotOffset a, TextSnapshotOffset b) => !a.Equals(b);
        public override string ToString() => IsDeleted ? "(deleted)" : Offset.ToString();
    }
}
