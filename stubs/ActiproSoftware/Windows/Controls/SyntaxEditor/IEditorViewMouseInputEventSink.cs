// Plain stand-in for the editor library's UI part (editor control and views), written from 002's calls.
using System.Windows.Input;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
    /// <summary>A language service told of the mouse input of the editor's views.</summary>
    public interface IEditorViewMouseInputEventSink
    {
        void NotifyMouseDown(IEditorView view, MouseButtonEventArgs e);

        void NotifyMouseEnter(IEditorView view, MouseEventArgs e);

        void NotifyMouseHover(IEditorView view, MouseEventArgs e);

        void NotifyMouseLeave(IEditorView view, MouseEventArgs e);

        void NotifyMouseMove(IEditorView view, MouseEventArgs e);

        void NotifyMouseUp(IEditorView view, MouseButtonEventArgs e);

        void NotifyMouseWheel(IEditorView view, MouseWheelEventArgs e);
    }

    /// <summary>A language service told of the key input of the editor's views.</summary>
    public interface IEditorViewKeyInputEventSink
    {
        void NotifyKeyDown(IEditorView view, KeyEventArgs e);

        void NotifyKeyUp(IEditorView view, KeyEventArgs e);
    }

    /// <summary>A language service told of the text changes of the editor's document.</summary>
    public interface IEditorDocumentTextChangeEventSink
    {
        void NotifyDocumentTextChanged(SyntaxEditor editor, EditorSnapshotChangedEventArgs e);

        void NotifyDocumentTextChanging(SyntaxEditor editor, EditorSnapshotChangingEventArgs e);
    }

    /// <summary>A language service told when the selection (or caret) of a view moves.</summary>
    public interface IEditorViewSelectionChangeEventSink
    {
        void NotifySelectionChanged(IEditorView view, EditorViewSelectionEventArgs e);
    }
}
