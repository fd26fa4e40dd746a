// Plain stand-in for the editor library's UI part (IntelliPrompt), written from 002's calls.
using System;
using System.Linq;
using ActiproSoftware.Text;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation
{
    /// <summary>
    /// Base of the sessions: opening one puts it in its editor's session collection (closing the open session of the same
    /// kind first), closing takes it out.
    /// </summary>
    public abstract class IntelliPromptSessionBase : IIntelliPromptSession
    {
        private readonly Type m_sessionType;
        private TextSnapshotRange m_snapshotRange = TextSnapshotRange.Deleted;

        /// <param name="sessionType">The kind of the session, one of <see cref="IntelliPromptSessionTypes"/>.</param>
        protected IntelliPromptSessionBase(Type sessionType)
        {
            m_sessionType = sessionType;
        }

        /// <inheritdoc />
        public IEditorView View { get; private set; }

        /// <inheritdoc />
        public bool IsOpen { get; private set; }

        /// <inheritdoc />
        public virtual TextSnapshotRange SnapshotRange =>
            View?.CurrentSnapshot == null || m_snapshotRange.IsDeleted ? m_snapshotRange : m_snapshotRange.TranslateTo(View.CurrentSnapshot);

        /// <inheritdoc />
        public void Open(IEditorView view, TextRange textRange)
        {
            var sessions = view.SyntaxEditor.IntelliPrompt.Sessions;
            foreach (var session in sessions.Where(s => s != this && m_sessionType.IsInstanceOfType(s)).ToList())
            {
                session.Close(true);
            }

            View = view;
            m_snapshotRange = new TextSnapshotRange(view.CurrentSnapshot, textRange);
            if (!IsOpen)
            {
                IsOpen = true;
                sessions.Add(this);
            }
        }

        /// <inheritdoc />
        public void Close(bool cancelled)
        {
            if (!IsOpen)
            {
                return;
            }

            IsOpen = false;
            View.SyntaxEditor.IntelliPrompt.Sessions.Remove(this);
        }
    }
}
