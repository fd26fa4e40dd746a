// Plain stand-in for the editor library's UI part (IntelliPrompt), written from 002's calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using ActiproSoftware.Text;
using ActiproSoftware.Text.RegularExpressions;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation
{
    /// <summary>
    /// A completion list. Its range runs from where it opened to the caret; the selected item is the first whose text
    /// starts with the typed text. Committing replaces the range by the item's text (or its auto-complete texts).
    /// </summary>
    public class CompletionSession : IntelliPromptSessionBase, ICompletionSession
    {
        public CompletionSession()
            : base(IntelliPromptSessionTypes.Completion)
        {
            Selection = new CompletionSelection(this);
        }

        public bool CanFilterUnmatchedItems { get; set; }

        public bool CanCommitWithoutPopup { get; set; }

        /// <summary>Gets or sets the characters, besides letters and digits, that typing adds to the typed text.</summary>
        public CharClass AllowedCharacters { get; set; }

        public CompletionMatchOptions MatchOptions { get; set; }

        public IList<ICompletionItem> Items { get; } = new List<ICompletionItem>();

        public CompletionSelection Selection { get; }

        /// <inheritdoc />
        public override TextSnapshotRange SnapshotRange
        {
            get
            {
                var range = base.SnapshotRange;
                var caret = View?.SyntaxEditor.Caret.Offset ?? -1;
                return range.IsDeleted || caret < range.StartOffset ? range : new TextSnapshotRange(range.Snapshot, range.StartOffset, Math.Max(range.EndOffset, caret));
            }
        }

        /// <summary>Gets the text typed since the session opened.</summary>
        public string TypedText => SnapshotRange.IsDeleted ? string.Empty : SnapshotRange.Text;

        /// <summary>Opens the session at the caret.</summary>
        public void Open(IEditorView view)
        {
            Open(view, new TextRange(view.SyntaxEditor.Caret.Offset));
        }

        /// <summary>Replaces the typed text by the selected item, then closes.</summary>
        public void Commit()
        {
            if (!IsOpen)
            {
                return;
            }

            var cancel = new CancelEventArgs();
            OnCommitting(cancel);
            if (cancel.Cancel)
            {
                return;
            }

            var item = Selection.Item;
            var range = SnapshotRange;
            var view = View;
            Close(false);
            if (item != null && !range.IsDeleted)
            {
                var completionItem = item as CompletionItem;
                var preText = completionItem?.AutoCompletePreText ?? item.Text;
                var postText = completionItem?.AutoCompletePostText ?? string.Empty;
                var change = range.Snapshot.CreateTextChange(TextChangeTypes.AutoComplete);
                change.ReplaceText(range.TextRange, preText + postText);
                change.Apply();
                view.SyntaxEditor.Caret.Offset = range.StartOffset + preText.Length;
            }

            OnCommitted(EventArgs.Empty);
        }

        /// <summary>Closes without inserting anything.</summary>
        public void Cancel()
        {
            Close(true);
        }

        internal ICompletionItem FindSelectedItem()
        {
            var comparison = (MatchOptions & CompletionMatchOptions.IgnoreCase) != 0 ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            var typedText = TypedText;
            return Items.FirstOrDefault(item => item?.Text != null && item.Text.StartsWith(typedText, comparison)) ?? Items.FirstOrDefault();
        }

        protected virtual void OnViewTextInput(IEditorView view, TextCompositionEventArgs e)
        {
        }

        protected virtual void OnViewKeyUp(IEditorView view, KeyEventArgs e)
        {
        }

        protected virtual void OnCommitting(CancelEventArgs e)
        {
        }

        protected virtual void OnCommitted(EventArgs e)
        {
        }
    }

    /// <summary>The selection of a completion list.</summary>
    public class CompletionSelection
    {
        private readonly CompletionSession m_session;

        internal CompletionSelection(CompletionSession session)
        {
            m_session = session;
        }

        /// <summary>Gets the selected item, or null when the list is empty.</summary>
        public ICompletionItem Item => m_session.FindSelectedItem();
    }
}
