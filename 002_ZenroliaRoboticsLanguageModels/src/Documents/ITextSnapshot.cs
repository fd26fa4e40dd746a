namespace Zenrolia.Robotics.Language.Models.Documents
{
    /// <summary>
    /// Interface for the document. It'll allow easy access to the <see cref="Zenrolia.Robotics.Language.Models.Documents.IProgramDocument"/> that
    /// this implementation may belong
    /// </summary>
    public interface ITextSnapshot
    {
        /// <summary>
        /// The document associated to this snapshot.
        /// </summary>
        IProgramDocument Document { get; }

        /// <summary>
        /// Translates the specified offset to the corresponding <see cref="TextPosition"/>.
        /// </summary>
        /// <param name="offset">The offset to translate.</param>
        /// <returns>If the document is not null, it returns the correct <see cref="TextPosition"/>
        /// else it returns the TextPosition of the actipro text snapshot.</returns>
        TextPosition OffsetToPosition(int offset);
    }
}
