/*
 * Hooks called around committing an item in an Actipro completion session: one during the commit
 * and one after it.
 */
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using Zenrolia.Robotics.Language.Models.Language.Content;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items {
  internal interface ICompletionCommit {

    #region Methods

    void OnCommitting(ICompletionSession session);

    void OnCommitted(ICompletionSession session);

    #endregion
  }
}
