using ActiproSoftware.Text;
using ITextSnapshot = Zenrolia.Robotics.Language.Models.Documents.ITextSnapshot;

namespace Zenrolia.Robotics.Language.Models.Documents
{
    /// <summary>
    /// Représente un offset dans la source
    /// </summary>
    public struct TextSnapshotOffset
    {
        private TextSnapshotOffset(ITextSnapshot snapshot)
            : this()
        {
            this.Snapshot = snapshot;
            this.Offset = -1;
        }

        /// <summary>
        /// Crée une nouvelle instance de la classe <see cref="TextSnapshotOffset"/>
        /// </summary>
        public TextSnapshotOffset(ITextSnapshot snapshot, int offset)
        : this()
        {
            this.Snapshot = snapshot;
            this.Offset = offset;
        }

        /// <summary>
        /// Source du texte a l'offset
        /// </summary>
        public ITextSnapshot Snapshot { get; }

        /// <summary>
        /// Offset dans la source
        /// </summary>
        public int Offset { get; }

        /// <summary>
        /// Position dans le texte
        /// </summary>
        public TextPosition Position => this.Snapshot.OffsetToPosition(this.Offset);

        /// <summary>
        /// Indique si l'offset est invalide
        /// </summary>
        public bool IsDeleted => this.Snapshot == null || this.Offset < 0;

        /// <summary>
        /// Représente un offset vide
        /// </summary>
        public static TextSnapshotOffset Deleted => new TextSnapshotOffset((ITextSnapshot)null);

        internal static TextSnapshotOffset Create(ActiproSoftware.Text.ITextSnapshot snapshot, int offset)
        {
            return snapshot != null ? new TextSnapshotOffset((ITextSnapshot)new ActiproTextSnapshot(snapshot), offset) : TextSnapshotOffset.Deleted;
        }

        internal static TextSnapshotOffset Create(ActiproSoftware.Text.TextSnapshotOffset snapshotOffset)
        {
            return snapshotOffset.IsDeleted ? TextSnapshotOffset.Deleted : new TextSnapshotOffset((ITextSnapshot)new ActiproTextSnapshot(snapshotOffset.Snapshot), snapshotOffset.Offset);
        }

        internal ActiproSoftware.Text.TextSnapshotOffset ToActipro()
        {
            return this.Snapshot != null ? new ActiproSoftware.Text.TextSnapshotOffset(this.Snapshot.ToActipro(), this.Offset) : ActiproSoftware.Text.TextSnapshotOffset.Deleted;
        }

        public TextSnapshotOffset TranslateTo(ITextSnapshot toSnapshot)
        {
            return TextSnapshotOffset.Create(this.ToActipro().TranslateTo(toSnapshot.ToActipro(), default(TextOffsetTrackingMode)));
        }
    }
}
