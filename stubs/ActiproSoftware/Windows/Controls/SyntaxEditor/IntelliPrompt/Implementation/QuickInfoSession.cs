// Plain stand-in for the editor library's UI part (IntelliPrompt), written from 002's calls.
using System;
using System.Collections.Generic;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation
{
    /// <summary>A quick-info session holding its content.</summary>
    public class QuickInfoSession : IntelliPromptSessionBase, IQuickInfoSession
    {
        public QuickInfoSession()
            : base(IntelliPromptSessionTypes.QuickInfo)
        {
        }

        public object Content { get; set; }
    }

    /// <summary>Base of a quick-info provider: it finds a context at a point or offset, then opens a session over it.</summary>
    public abstract class QuickInfoProviderBase
    {
        /// <summary>Returns the context at the hit-test point, or null.</summary>
        public virtual object GetContext(IHitTestResult hitTestResult)
        {
            return hitTestResult?.View == null || hitTestResult.Snapshot == null ? null : GetContext(hitTestResult.View, hitTestResult.Offset);
        }

        /// <summary>Returns the context at <paramref name="offset"/>, or null.</summary>
        public virtual object GetContext(IEditorView view, int offset)
        {
            return null;
        }

        /// <summary>Gets the types of the contexts the provider makes.</summary>
        protected virtual IEnumerable<Type> ContextTypes => Type.EmptyTypes;

        /// <summary>Opens a session over <paramref name="context"/>.</summary>
        protected abstract bool RequestSession(IEditorView view, object context);
    }

    /// <summary>Quick-info provider for squiggle tags; the stand-in finds no context.</summary>
    public class SquiggleTagQuickInfoProvider : QuickInfoProviderBase
    {
        /// <inheritdoc />
        protected override bool RequestSession(IEditorView view, object context)
        {
            return false;
        }
    }
}
