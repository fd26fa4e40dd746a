// Plain stand-in for the editor library's UI part (editor control and views), written from 002's calls.
using System.Windows;
using ActiproSoftware.Text;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
    /// <summary>A view of an editor's document.</summary>
    public interface ITextView
    {
        /// <summary>Gets the editor that owns the view.</summary>
        SyntaxEditor SyntaxEditor { get; }

        /// <summary>Gets the element mouse positions are measured against (none for the stand-in, which has no visual).</summary>
        IInputElement VisualElement { get; }

        /// <summary>Gets the snapshot the view shows.</summary>
        ITextSnapshot CurrentSnapshot { get; }

        ITextViewSelection Selection { get; }

        /// <summary>Gets the view's IntelliPrompt requests.</summary>
        EditorViewIntelliPrompt IntelliPrompt { get; }

        /// <summary>Returns a reader of the shown snapshot placed at the caret.</summary>
        ITextSnapshotReader GetReader();
    }

    /// <summary>A view of a <see cref="SyntaxEditor"/>.</summary>
    public interface IEditorView : ITextView
    {
    }

    /// <summary>The selection of a view; the stand-in selects nothing, so both ends are at the caret.</summary>
    public interface ITextViewSelection
    {
        int StartOffset { get; }

        int EndOffset { get; }
    }

    /// <summary>The caret of an editor.</summary>
    public interface ICaret
    {
        int Offset { get; set; }

        TextPosition Position { get; set; }
    }
}
