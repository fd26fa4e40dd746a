using ActiproSoftware.Text;
using ITextSnapshot = Zenrolia.Robotics.Language.Models.Documents.ITextSnapshot;

namespace Zenrolia.Robotics.Language.Models.Documents
{
    /// <summary>
    /// Photo de la source du texte
    /// </summary>
    public sealed class ActiproTextSnapshot: ITextSnapshot, IActiproTextSnasphot
    {
        private readonly ActiproSoftware.Text.ITextSnapshot m_snapshot;

        /// <summary>
        /// Crée une nouvelle instance de la classe <see cref="ActiproTextSnapshot"/>
        /// </summary>
        public ActiproTextSnapshot(ActiproSoftware.Text.ITextSnapshot snapshot)
        {
            this.m_snapshot = snapshot;
        }

        /// <summary>
        /// Translates an offset to a display position.
        /// </summary>
        /// <param name="offset">An offset in the source.</param>
        public TextPosition OffsetToPosition(int offset)
        {
            var pos = m_snapshot.OffsetToPosition(offset);
            return new TextPosition(pos.DisplayLine, pos.DisplayCharacter);
        }

        /// <inheritdoc />
        public IProgramDocument Document => this.m_snapshot.Document as IProgramDocument;

        ActiproSoftware.Text.ITextSnapshot IActiproTextSnasphot.ToActipro()
        {
            return this.m_snapshot;
        }
    }
}
