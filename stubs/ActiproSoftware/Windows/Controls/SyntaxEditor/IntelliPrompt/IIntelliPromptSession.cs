// Plain stand-in for the editor library's UI part (IntelliPrompt), written from 002's calls.
using System.Collections.Generic;
using ActiproSoftware.Text;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt
{
    /// <summary>An IntelliPrompt session (completion list, parameter info, quick info) opened over a range of a view.</summary>
    public interface IIntelliPromptSession
    {
        /// <summary>Gets the view the session is open in, or null before it opens.</summary>
        IEditorView View { get; }

        bool IsOpen { get; }

        /// <summary>Gets the range the session is about, in the view's current snapshot.</summary>
        TextSnapshotRange SnapshotRange { get; }

        /// <summary>Opens the session over <paramref name="textRange"/> of the view's current snapshot.</summary>
        void Open(IEditorView view, TextRange textRange);

        void Close(bool cancelled);
    }

    /// <summary>A completion list session.</summary>
    public interface ICompletionSession : IIntelliPromptSession
    {
    }

    /// <summary>A session showing the signatures of the invocation around the caret.</summary>
    public interface IParameterInfoSession : IIntelliPromptSession
    {
        IList<ISignatureItem> Items { get; }

        /// <summary>Shows the items again after they changed.</summary>
        void Refresh();
    }

    /// <summary>A session showing information about the text under the mouse or caret.</summary>
    public interface IQuickInfoSession : IIntelliPromptSession
    {
    }
}
