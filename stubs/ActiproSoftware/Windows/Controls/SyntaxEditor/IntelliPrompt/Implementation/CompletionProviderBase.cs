// Plain stand-in for the editor library's UI part (IntelliPrompt), written from 002's calls.
namespace ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation
{
    /// <summary>Base of a language's completion provider.</summary>
    public abstract class CompletionProviderBase
    {
        /// <summary>Opens a completion session in <paramref name="view"/> when there is something to complete.</summary>
        public abstract bool RequestSession(IEditorView view, bool canCommitWithoutPopup);
    }
}
