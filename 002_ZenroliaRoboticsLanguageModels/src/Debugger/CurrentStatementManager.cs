/*
 * Lets the user drag the current statement marker in the Indicator margin to another line. A left
 * press beside the marker's line starts a drag, and moves then put the caret on the statement
 * under the mouse. Releasing on a different statement line calls RequestMoveCurrentStatement,
 * which a derived class implements. m_isDragging and m_currentLine carry the drag from press to
 * release.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using ActiproSoftware.Text;
using ActiproSoftware.Text.Tagging;
using ActiproSoftware.Text.Tagging.Implementation;
using ActiproSoftware.Windows.Controls.SyntaxEditor;

using Zenrolia.Robotics.Language.Models.Language;
using ValTokenType = Zenrolia.Robotics.Language.Models.Language.ValTokenId;

namespace Zenrolia.Robotics.Language.Models.Debugger
{
    /// <summary>
    /// Manages the mouse behavior of the current statement indicator.
    /// </summary>
    public abstract class CurrentStatementManager : IValEditorViewMouseInputEventSink, IValOrderable
    {
        /// <summary>
        /// True from a press on the marker until the next left release. While it is set, mouse
        /// moves only update the caret and cursor.
        /// </summary>
        private bool m_isDragging;

        /// <summary>
        /// A mouse cursor to be displayed when hovering the current statement indicator.
        /// </summary>
        private static readonly Cursor CurrentProgramPointerHover;

        /// <summary>
        /// A mouse cursor to be displayed when moving the current statement indicator.
        /// </summary>
        private static readonly Cursor CurrentProgramPointerMove;
        /// <summary>
        /// Display line of the marker when the drag began, used on release to ignore a drop on the
        /// same line.
        /// </summary>
        private int m_currentLine;

        /// <summary>
        /// Loads both cursors once, for all instances, from the library's resources. A cursor whose
        /// resource stream is null stays null.
        /// </summary>
        static CurrentStatementManager()
        {
            var curpgmepointerhoverUri = new Uri("pack://application:,,,/Zenrolia.Robotics.Language;component/Resources/Curpgmepointerhover.cur", UriKind.Absolute);
            var curpgmepointermoveUri = new Uri("pack://application:,,,/Zenrolia.Robotics.Language;component/Resources/Curpgmepointermove.cur", UriKind.Absolute);

			var curpgmepointerhoverResourceStream = Application.GetResourceStream(curpgmepointerhoverUri);
			var curpgmepointermoveResourceStream = Application.GetResourceStream(curpgmepointermoveUri);

            if (curpgmepointerhoverResourceStream != null)
            {
                CurrentProgramPointerHover = new Cursor(curpgmepointerhoverResourceStream.Stream);
            }

            if (curpgmepointermoveResourceStream != null)
            {
                CurrentProgramPointerMove = new Cursor(curpgmepointermoveResourceStream.Stream);
            }
        }
        /// <summary>
        /// Key and Orderings are fixed here and exposed through IValOrderable. They place this sink
        /// before the one keyed ValDocumentDebuggerAdapter and after the one keyed Indicator.
        /// </summary>
        protected CurrentStatementManager()
        {
            Key = "CurrentStatementManager";
            Orderings = new[]
            {
                        new ValOrdering("ValDocumentDebuggerAdapter", ValOrderPlacement.Before),
                        new ValOrdering("Indicator",                  ValOrderPlacement.After)
            };
        }
        /// <summary>
        /// Requests a move of the current statement indicator.
        /// </summary>
        /// <param name="displayLine">The line to move the indicator to.</param>
        protected abstract void RequestMoveCurrentStatement(int displayLine);

        /// <summary>
        /// Responds to the MouseDown event.
        /// </summary>
        /// <param name="e">The <see cref="MouseButtonEventArgs" /> instance containing the event
        /// data.</param>
        protected virtual void OnViewMouseDown(IValEditorView view, MouseButtonEventArgs e)
        {
            // Events that are already handled are skipped, so an earlier sink can claim the press,
            // and only the left button starts a drag.
            if (e == null || e.Handled) return;
            if (e.ChangedButton != MouseButton.Left) return;

            // The view must also be an IEditorView; any other implementation makes this cast throw
            // InvalidCastException.
            var editIexEditorView = (IEditorView)view;
            // Determine what the hit test hit
            var hitTestResult = editIexEditorView.SyntaxEditor.HitTest(e.GetPosition(editIexEditorView.VisualElement));
            // Only presses in the margin named Indicator, on an actual line, count. Clicks in the
            // text area keep their normal editor behaviour.
            if (hitTestResult.Type != HitTestResultType.ViewMarginArea) return;

            if (hitTestResult.ViewMargin.Key != "Indicator") return;
            if (hitTestResult.ViewLine == null) return;

            var tagRange = GetCurrentStatement(editIexEditorView);
            // The tag's range is translated to the current snapshot so that its offsets compare
            // with the hit line even after edits. With no tagger or no tag this is null, and no
            // drag starts.
            var statementRange = tagRange?.VersionRange
                                          .Translate(editIexEditorView.SyntaxEditor.Document.CurrentSnapshot);

            // Lines are matched by start offset, so a press anywhere in the margin beside the
            // statement counts. For example, a tag at offset 42 on a line that starts at 30
            // matches a hit line starting at 30.
            if (statementRange?.StartLine.StartOffset == hitTestResult.ViewLine.StartOffset)
            {
                m_isDragging = true;
                m_currentLine = hitTestResult.ViewLine.StartPosition.DisplayLine;
                System.Windows.Application.Current.MainWindow.ForceCursor = true;

                e.Handled = true;
            }
        }

        private static TagVersionRange<CurrentStatementIndicatorTag> GetCurrentStatement(IEditorView view)
        {
            // The tagger is looked up in the document's property bag under its own type.
            // FirstOrDefault yields its first tag range, or null when it holds none.
            if (view.SyntaxEditor.Document.Properties.TryGetValue(
                typeof(CurrentStatementIndicatorTagger), out CurrentStatementIndicatorTagger statementTagger)) return statementTagger.FirstOrDefault();

            return null;
        }

        protected virtual void OnViewMouseLeave()
        {
            // Leaving the view mid-drag shows the No cursor but keeps m_isDragging set, so moving
            // back in carries on with the same drag.
            if(m_isDragging)
            { 
                Application.Current.MainWindow.Cursor = Cursors.No;
            }
        }
        /// <summary>
        /// Responds to the MouseMove event.
        /// </summary>
        /// <param name="e">The <see cref="MouseEventArgs" /> instance containing the event
        /// data.</param>
        protected virtual void OnViewMouseMove(IValEditorView view, MouseEventArgs e)
        {
            var editorView = (IEditorView)view;

            // Determine what the hit test hit
            var hitTestResult = editorView.SyntaxEditor.HitTest(e.GetPosition(editorView.VisualElement));

            if (m_isDragging)
            {
                // A range that identifies a statement on the new line, but not in the same document
                // snapshot as the current statement indicator.
                var statementRange = TextSnapshotRange.Deleted;

                if (hitTestResult.ViewLine != null)
                {
                    statementRange = GetStatementRange(new TextSnapshotOffset(hitTestResult.Snapshot, hitTestResult.Offset));

                    // The caret follows the drag to the start of the statement under the mouse; no
                    // move is requested until release.
                    if (!statementRange.IsDeleted) editorView.SyntaxEditor.Caret.Position = statementRange.StartPosition;
                }

                Application.Current.MainWindow.Cursor = statementRange.IsDeleted ? Cursors.No : CurrentProgramPointerMove;
                return;
            }

            var over = false;

            // The hover cursor appears only over the Indicator margin beside the marker's line,
            // matched by line start offset as on press.
            if (hitTestResult.Type == HitTestResultType.ViewMarginArea &&
                hitTestResult.ViewMargin.Key == "Indicator" && hitTestResult.ViewLine != null)
            {
                var tagRange = GetCurrentStatement(editorView);

                if (tagRange != null)
                {
                    var statementRange = tagRange.VersionRange
                                                 .Translate(
                                                     editorView.SyntaxEditor.Document.CurrentSnapshot);

                    over = statementRange.StartLine.StartOffset == hitTestResult.ViewLine.StartOffset;
                }
            }
            // Setting null away from the marker returns the window to its default cursor, undoing
            // an earlier hover cursor.
            Application.Current.MainWindow.Cursor = over ? CurrentProgramPointerHover : null;
        }

        /// <summary>
        /// Responds to the MouseUp event.
        /// </summary>
        /// <param name="e">The <see cref="MouseButtonEventArgs" /> instance containing the event
        /// data.</param>
        protected virtual void OnViewMouseUp(IValEditorView view, MouseButtonEventArgs e)
        {
            if (e == null) return;
            // A release ends only a drag that a press started; other left releases and other
            // buttons are ignored.
            if (e.ChangedButton != MouseButton.Left || !m_isDragging) return;

            var editorView = (IEditorView)view;

            // Drag state and cursor are reset before the hit test, so the drag ends even when the
            // drop lands off every line.
            m_isDragging = false;
            System.Windows.Application.Current.MainWindow.ForceCursor = false;
            System.Windows.Application.Current.MainWindow.Cursor = null;
            if (e.Handled) return;

            // Determine what the hit test hit
            var hitTestResult = editorView.SyntaxEditor.HitTest(e.GetPosition(editorView.VisualElement));
            if (hitTestResult.ViewLine == null) return;

            // A range that identifies a statement on the new line, but not in the same document
            // snapshot as the current statement indicator.
            var statementRange = GetStatementRange(new TextSnapshotOffset(hitTestResult.Snapshot, hitTestResult.Offset));

            if (statementRange.IsDeleted == false)
            {
                if (m_currentLine != statementRange.StartPosition.DisplayLine)
                {
                    RequestMoveCurrentStatement(statementRange.StartPosition.DisplayLine);
                    e.Handled = true;
                }
            }
        }

        void IValEditorViewMouseInputEventSink.NotifyMouseDown(IValEditorView view, MouseButtonEventArgs e)
        {
            OnViewMouseDown(view, e);
        }

        void IValEditorViewMouseInputEventSink.NotifyMouseEnter(IValEditorView view, MouseEventArgs e)
        {
        }

        void IValEditorViewMouseInputEventSink.NotifyMouseHover(IValEditorView view, MouseEventArgs e)
        {
        }

        void IValEditorViewMouseInputEventSink.NotifyMouseLeave(IValEditorView view, MouseEventArgs e)
        {
            OnViewMouseLeave();
        }

        void IValEditorViewMouseInputEventSink.NotifyMouseMove(IValEditorView view, MouseEventArgs e)
        {
                OnViewMouseMove(view, e);
        }

        void IValEditorViewMouseInputEventSink.NotifyMouseUp(IValEditorView view, MouseButtonEventArgs e)
        {
            OnViewMouseUp(view, e);
        }

        void IValEditorViewMouseInputEventSink.NotifyMouseWheel(IValEditorView view, MouseWheelEventArgs e)
        {
        }

        /// <summary>
        /// Gets a range of text containing the statement surrounding the specified snapshot offset.
        /// </summary>
        private TextSnapshotRange GetStatementRange(TextSnapshotOffset snapshotOffset)
        {
            // Deleted serves as the not-a-statement result. It is kept unless the offset is on a
            // valid statement in an editor document and the line has a token other than
            // end-of-line, so blank lines yield no range.
            var statementRange = TextSnapshotRange.Deleted;
            if (ValDocumentDebugger.IsOnValidStatementCore(Documents.TextSnapshotOffset.Create(snapshotOffset)) && snapshotOffset.Snapshot.Document is IEditorDocument highlightingDocument)
            {
                // Get a reader for the document editor’s current snapshot
                var highlightingSnapshotReader = snapshotOffset.Snapshot.GetReader(snapshotOffset.Offset);
                // Starting from the line start makes the range independent of where on the line
                // the mouse was.
                highlightingSnapshotReader.GoToCurrentSnapshotLineStart();
                // Leading whitespace is skipped so the range starts at the first token. For
                // example, a line at offset 100 with one four-space indentation token starts the
                // range at 104.
                if (highlightingSnapshotReader.IsCharacterWhitespace) highlightingSnapshotReader.GoToNextToken();

                // Ensure statement-breaking line
                if (highlightingSnapshotReader.Token != null && highlightingSnapshotReader.Token.Id != (ushort)ValTokenType.EndOfLine)
                {
                    // Create a range of text for the identified statement
                    var statementStartOffset = highlightingSnapshotReader.Offset;

                    // The range runs to the end of the line, so it covers all text on the line
                    // after the indentation.
                    var statementEndOffset = highlightingSnapshotReader.SnapshotLine.EndOffset;
                    statementRange = new TextSnapshotRange(highlightingSnapshotReader.Snapshot ?? highlightingSnapshotReader.Snapshot, statementStartOffset,
                                                           statementEndOffset);
                }
            }

            return statementRange;
        }

        /// <inheritdoc />
        public IEnumerable<ValOrdering> Orderings { get; }

        /// <inheritdoc />
        public string Key { get; }
    }
}
