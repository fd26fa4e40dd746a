// Plain stand-in for the editor library's UI part (IntelliPrompt), written from 002's calls.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt
{
    /// <summary>The IntelliPrompt part of an editor: its open sessions.</summary>
    public class SyntaxEditorIntelliPrompt
    {
        public IntelliPromptSessionCollection Sessions { get; } = new IntelliPromptSessionCollection();
    }

    /// <summary>The open sessions of an editor; a session adds itself on opening and removes itself on closing.</summary>
    public class IntelliPromptSessionCollection : Collection<IIntelliPromptSession>
    {
        /// <summary>Gets whether a session of the kind <paramref name="sessionType"/> (see <see cref="IntelliPromptSessionTypes"/>) is open.</summary>
        public bool Contains(Type sessionType) => this[sessionType] != null;

        /// <summary>Gets the open session of the kind <paramref name="sessionType"/>, or null.</summary>
        public IIntelliPromptSession this[Type sessionType] => this.FirstOrDefault(sessionType.IsInstanceOfType);
    }

    /// <summary>The IntelliPrompt requests of a view.</summary>
    public class EditorViewIntelliPrompt
    {
        private readonly IEditorView m_view;

        public EditorViewIntelliPrompt(IEditorView view)
        {
            m_view = view;
        }

        /// <summary>Asks the language's parameter-info provider for a session at the caret.</summary>
        public bool RequestParameterInfoSession()
        {
            var provider = m_view.SyntaxEditor.Document?.Language?.GetService<ParameterInfoProviderBase>();
            return provider != null && provider.RequestSession(m_view);
        }
    }
}
