namespace Zenrolia.Robotics.Language.Models.Debugger
{
    /// <summary>
    /// Manages the specific edit and breakpoint logic that we need for a Val program.
    /// </summary>
    /// <remarks>This interface should not manage represent the IValDebugger because multiple
    /// documents can have a debugger (if we open multiple projects and debug at the same time).</remarks>
    public interface IValDocumentDebugger
    {
        /// <summary>
        /// Sets the document in edition mode. Only one line can be edited at a time.
        /// By sending the edition done it computes the line diff and send the code.
        /// </summary>
        void SetDocumentInEditionMode(Documents.IProgramDocument document, int displayLine);

        /// <summary>
        /// Commits the edit mode to the debugger (it will validate the entered expression)
        /// </summary>
        void CommitEdit(Documents.IProgramDocument document);

        /// <summary>
        /// Determines if the document is in edit mode
        /// </summary>
        /// <param name="document">The document to verify</param>
        bool IsInEditMode(Documents.IProgramDocument document);

        void ToggleEditMode(Documents.IProgramDocument document, int displayLine);

        /// <summary>
        /// Cancels the edit mode. It will also cancel the changes made in the editor.
        /// </summary>
        void CancelEdit(Documents.IProgramDocument document);

        /// <summary>
        /// Gets the line in edition
        /// </summary>
        /// <param name="document">The program very operate with</param>
        /// <returns>The line in edition, <b>null</b> otherwise</returns>
        int? GetLineInEdition(Documents.IProgramDocument document);

        bool IsOnValidStatement(Documents.TextSnapshotOffset snapshotOffset);

        void ToggleBreakpoint(Documents.TextSnapshotOffset snapshotOffset);
    }
}
