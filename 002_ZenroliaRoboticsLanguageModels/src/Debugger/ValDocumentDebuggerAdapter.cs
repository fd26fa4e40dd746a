using ActiproSoftware.Windows.Controls.SyntaxEditor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Zenrolia.Robotics.Language.Models.Debugger
{
    /// <summary>
    /// Adapter to communicate between the ValInteractor and the UI using the <see cref="Zenrolia.Robotics.Language.Models.Documents.IProgramDocument"/> interface
    /// </summary>
    /// <remarks>This interactor doesn't implement <see cref="Zenrolia.Robotics.Language.Models.Debugger.IValDocumentDebugger"/> because an interactor should only have logic.
    /// We don't do anything with the editor view. For example if we use <see cref="Zenrolia.Robotics.Language.Models.Debugger.IValDocumentDebugger"/> this interactor will not be
    /// used without the editor, that will be bad in our case (we will have to inject them)</remarks>
    internal sealed class ValDocumentDebuggerAdapter : IEditorViewMouseInputEventSink, IEditorDocumentTextChangeEventSink, IEditorViewKeyInputEventSink, ActiproSoftware.Text.Utility.IOrderable, ActiproSoftware.Text.Utility.IKeyedObject
    {
        private readonly ValDocumentDebugger m_documentDebugger = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="ValDocumentDebuggerAdapter"/> class that represent the adapter of the ActiproDebugger
        /// </summary>
        /// <param name="documentDebugger">The implementation of the document debugger</param>
        public ValDocumentDebuggerAdapter(ValDocumentDebugger documentDebugger)
        {
            m_documentDebugger = documentDebugger;
            Key = "ValDocumentDebuggerAdapter";
            Orderings = new ActiproSoftware.Text.Utility.Ordering[0];
        }

        /// <summary>
        /// Sample implementation that enables breakpoints in the indicator margin.
        /// </summary>
        /// <param name="view">The view that is hit tested.</param>
        /// <param name="e">Mouse state information.</param>
        private void OnViewMouseUp(ITextView view, MouseButtonEventArgs e)
        {
            if (e == null || e.Handled || e.ChangedButton != MouseButton.Left)
            {
                return;
            }

            // Enable/disable breakpoints in the indicator margin
            IHitTestResult information = view.SyntaxEditor.HitTest(e.GetPosition(view.VisualElement));
            if ((information.Type == HitTestResultType.InteriorIndicatorArea) &&
                 (information.ViewMargin.Key == "Indicator"))
            {
                m_documentDebugger.ToggleBreakpoint(new Documents.TextSnapshotOffset(new Documents.ActiproTextSnapshot(information.Snapshot), information.Offset));
                e.Handled = true;
            }
        }

        private void OnDocumentTextChanging(ActiproSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor editor, EditorSnapshotChangingEventArgs e)
        {
            Documents.IProgramDocument document = (Documents.IProgramDocument)editor.Document;
            if (!m_documentDebugger.Debugger.IsDebugging(document))
            {
                return;
            }

            // Do not modify the Val page if debugging
            //if the user hit enter, we switch to the edit mode
            if (e.TextChange.Type == ActiproSoftware.Text.TextChangeTypes.Enter)
            {
                this.ToggleEditMode(editor);
                e.Cancel = true;
                return;
            }

            if (m_documentDebugger.IsInEditMode(document))
            {
                int? line = m_documentDebugger.GetLineInEdition(document);
                e.Cancel = e.TextChange.Operations.Any(operation => operation.StartPosition.DisplayLine != line || operation.DeletionEndPosition.DisplayLine != line || operation.InsertionEndPosition.DisplayLine != line);
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void ToggleEditMode(ActiproSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor editor)
        {
            if ((editor.Document as Documents.IProgramDocument) is Documents.IProgramDocument document)
            {
                int displayLine = editor.Caret.Position.DisplayLine;
                m_documentDebugger.ToggleEditMode(document, displayLine);
            }
        }

        private void NotifyKeyDown(IEditorView view, KeyEventArgs e)
        {
            //If the user hits escape then we quit the edit mode
            Documents.IProgramDocument document = (Documents.IProgramDocument)view.SyntaxEditor.Document;
            if (m_documentDebugger.IsInEditMode(document) && e.Key == System.Windows.Input.Key.Escape)
            {
                m_documentDebugger.CancelEdit(document);
            }
        }

        #region IEditorViewMouseInputEventSink Support

        void IEditorViewMouseInputEventSink.NotifyMouseDown(IEditorView view, MouseButtonEventArgs e) { }
        void IEditorViewMouseInputEventSink.NotifyMouseEnter(IEditorView view, MouseEventArgs e) { }
        void IEditorViewMouseInputEventSink.NotifyMouseHover(IEditorView view, MouseEventArgs e) { }
        void IEditorViewMouseInputEventSink.NotifyMouseLeave(IEditorView view, MouseEventArgs e) { }
        void IEditorViewMouseInputEventSink.NotifyMouseMove(IEditorView view, MouseEventArgs e) { }

        /// <summary>
        /// Notifies the event sink that the <see cref="E:System.Windows.UIElement.MouseUp" /> event has occurred.
        /// </summary>
        /// <param name="view">The editor view that needs to be notified.</param>
        /// <param name="e">Mouse state information.</param>
        void IEditorViewMouseInputEventSink.NotifyMouseUp(IEditorView view, MouseButtonEventArgs e)
        {
            this.OnViewMouseUp(view, e);
        }
        void IEditorViewMouseInputEventSink.NotifyMouseWheel(IEditorView view, MouseWheelEventArgs e) { }

        #endregion

        #region IEditorDocumentTextChangeEventSink Support

        void IEditorDocumentTextChangeEventSink.NotifyDocumentTextChanged(ActiproSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor editor, EditorSnapshotChangedEventArgs e) { }

        //We call when the user press a key or paste
        void IEditorDocumentTextChangeEventSink.NotifyDocumentTextChanging(ActiproSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor editor, EditorSnapshotChangingEventArgs e)
        {
            this.OnDocumentTextChanging(editor, e);
        }
        
        #endregion

        #region IOrderable and IKeyObject Support

        public string Key { get; }
        public IEnumerable<ActiproSoftware.Text.Utility.Ordering> Orderings { get; }

        void IEditorViewKeyInputEventSink.NotifyKeyDown(IEditorView view, KeyEventArgs e)
        {
            this.NotifyKeyDown(view, e);
        }

        void IEditorViewKeyInputEventSink.NotifyKeyUp(IEditorView view, KeyEventArgs e)
        {
        }
        #endregion
    }
}
