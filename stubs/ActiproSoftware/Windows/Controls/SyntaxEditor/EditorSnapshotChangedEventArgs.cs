// Plain stand-in for the editor library's UI part (editor control and views), written from 002's calls.
using System;
using ActiproSoftware.Text;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
    /// <summary>A change applied to the editor's document, with the text typed when the change was typing.</summary>
    public class EditorSnapshotChangedEventArgs : EventArgs
    {
        public EditorSnapshotChangedEventArgs(TextSnapshotChangedEventArgs e, string typedText, bool isTypedWordStart)
        {
            TextChange = e.TextChange;
            NewSnapshot = e.NewSnapshot;
            ChangedSnapshotRange = e.ChangedSnapshotRange;
            TypedText = typedText;
            IsTypedWordStart = isTypedWordStart;
        }

        public ITextChange TextChange { get; }

        public ITextSnapshot NewSnapshot { get; }

        public TextSnapshotRange ChangedSnapshotRange { get; }

        /// <summary>Gets the text typed, or null when the change was not typing.</summary>
        public string TypedText { get; }

        /// <summary>Gets whether the typed text starts a word.</summary>
        public bool IsTypedWordStart { get; }

        /// <summary>Gets or sets whether an event sink has handled the change.</summary>
        public bool Handled { get; set; }
    }

    /// <summary>A change about to be applied to the editor's document; setting <see cref="Cancel"/> stops it.</summary>
    public class EditorSnapshotChangingEventArgs : EventArgs
    {
        public EditorSnapshotChangingEventArgs(ITextChange textChange)
        {
            TextChange = textChange;
        }

        public ITextChange TextChange { get; }

        public bool Cancel { get; set; }
    }

    /// <summary>Tells that a view's selection moved.</summary>
    public class EditorViewSelectionEventArgs : EventArgs
    {
    }
}
