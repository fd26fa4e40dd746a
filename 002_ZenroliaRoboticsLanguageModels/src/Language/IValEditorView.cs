namespace Zenrolia.Robotics.Language.Models.Language
{
    /// <summary>
    /// A view of a program editor, as the language's mouse input sinks receive it. The views handed on by
    /// <see cref="ValEditorViewMouseInputEventSinkAdapter"/> are also editor views (<c>ActiproSoftware.Windows.Controls.SyntaxEditor.IEditorView</c>).
    /// </summary>
    public interface IValEditorView
    {
    }
}
