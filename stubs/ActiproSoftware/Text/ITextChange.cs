// Part of the working replacement of the editor library (text model), written from 002's calls.
using System.Collections.Generic;

namespace ActiproSoftware.Text
{
    /// <summary>A set of text operations, all given in the offsets of <see cref="Snapshot"/>, applied together.</summary>
    public interface ITextChange
    {
        ITextChangeType Type { get; }
        ITextDocument Document { get; }

        /// <summary>The snapshot the operations' offsets refer to.</summary>
        ITextSnapshot Snapshot { get; }

        IList<ITextChangeOperation> Operations { get; }
        bool IsApplied { get; }

        void InsertText(int offset, string text);
        void DeleteText(TextRange textRange);
        void ReplaceText(TextRange textRange, string text);

        /// <summary>Applies the operations to the document; false when nothing was applied (or a handler cancelled it).</summary>
        bool Apply();
    }

    /// <summary>One replacement of a change: <see cref="DeletionLength"/> characters at <see cref="StartOffset"/> replaced by <see cref="InsertedText"/>.</summary>
    public interface ITextChangeOperation
    {
        int StartOffset { get; }
        int DeletionLength { get; }
        int InsertionLength { get; }
        string DeletedText { get; }
        string InsertedText { get; }
        TextRange DeletionTextRange { get; }

        /// <summary>The start, in the snapshot before the change.</summary>
        TextPosition StartPosition { get; }

        /// <summary>The end of the deleted text, in the snapshot before the change.</summary>
        TextPosition DeletionEndPosition { get; }

        /// <summary>The end of the inserted text, in the snapshot after the change.</summary>
        TextPosition InsertionEndPosition { get; }
    }

    /// <summary>The kind of a text change (typing, paste, undo, ...), named by its key.</summary>
    public interface ITextChangeType
    {
        string Key { get; }
        string Description { get; }
    }
}
