namespace Zenrolia.IO
{
    /// <summary>
    /// Cursor over text; position may be set directly to backtrack.
    /// </summary>
    public interface ITextIterator
    {
        char current { get; }
        int position { get; set; }
        /// <summary>
        /// Reads relative to position without moving it, for example offset 1 peeks at the next
        /// character.
        /// </summary>
        char getCharRelative(int offset);
        bool moveAhead(int numChars);
    }
}
