// Plain stand-in for the editor library's UI part (IntelliPrompt), written from 002's calls.
using System.Collections.Generic;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation
{
    /// <summary>A parameter-info session holding its signature items.</summary>
    public class ParameterInfoSession : IntelliPromptSessionBase, IParameterInfoSession
    {
        public ParameterInfoSession()
            : base(IntelliPromptSessionTypes.ParameterInfo)
        {
        }

        /// <inheritdoc />
        public IList<ISignatureItem> Items { get; } = new List<ISignatureItem>();

        /// <inheritdoc />
        public void Refresh()
        {
        }
    }

    /// <summary>A signature shown by a parameter-info session.</summary>
    public class SignatureItem : ISignatureItem
    {
        public SignatureItem(IContentProvider contentProvider)
        {
            ContentProvider = contentProvider;
        }

        /// <inheritdoc />
        public object Tag { get; set; }

        /// <inheritdoc />
        public IContentProvider ContentProvider { get; }
    }

    /// <summary>Base of a language's parameter-info provider.</summary>
    public abstract class ParameterInfoProviderBase
    {
        /// <summary>Opens a parameter-info session for the invocation around the caret of <paramref name="view"/>.</summary>
        public abstract bool RequestSession(IEditorView view);
    }
}
