using ActiproSoftware.Text;
using ActiproSoftware.Text.Lexing;
using Zenrolia.Robotics.Language.Models.Documents;
using System;
using System.Linq;

namespace Zenrolia.Robotics.Language.Models.Debugger
{
    /// <summary>
    /// Extension method for the IValDebugger
    /// </summary>
    public static class ValDebuggerExtension
    {
        /// <summary>
        /// Suspend the BreakpointsChanged event and the events. If we don't do this when we update the breakpoint positions,
        /// we need to exit and go back in the Debug tab.
        /// </summary>
        /// <param name="debugger"></param>
        /// <param name="newBreakpoints">The new breakpoints</param>
        /// <param name="oldBreakpoints">The old breakpoints that are going to be replaced</param>
        public static void AddRemoveBreakpoints(this IValDebugger debugger,
            System.Collections.Generic.ICollection<Breakpoint> newBreakpoints,
            System.Collections.Generic.ICollection<Breakpoint> oldBreakpoints)
        {
            if (oldBreakpoints.Count == 0 && newBreakpoints.Count == 0)
            {
                return;
            }

            //Suspend events and update the breakpoints
            using (debugger.SuspendBreakpointsChanged())
            {
                debugger.RemoveBreakpoints(oldBreakpoints);
                debugger.AddBreakpoints(newBreakpoints);
            }
        }
    }

    /// <summary>
    /// IValDocumentDebugger implementation based on the <see cref="Zenrolia.Robotics.Language.Models.Documents.IProgramDocument"/>
    /// </summary>
    internal class ValDocumentDebugger : IValDocumentDebugger
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ValDocumentDebugger"/> class.
        /// </summary>
        /// <param name="debugger">A IValDebugger that represent the current debugger</param>
        public ValDocumentDebugger(IValDebugger debugger)
        {
            Debugger = debugger ?? throw new ArgumentNullException(nameof(debugger));
        }

        public IValDebugger Debugger { get; }

        /// <inheritdoc />
        public bool IsInEditMode(Documents.IProgramDocument document)
        {
            return ((ActiproSoftware.Text.IEditorDocument)document).GetEditIndicatorManager().GetInstance() != null;
        }

        /// <inheritdoc />
        public int? GetLineInEdition(Documents.IProgramDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }
            var documentContainer = (ActiproSoftware.Text.IEditorDocument)document;

            var indicator = documentContainer.GetEditIndicatorManager().GetInstance();
            return indicator?.VersionRange.Translate(documentContainer.CurrentSnapshot).StartPosition.DisplayLine;
        }

        /// <inheritdoc />
        public void CommitEdit(Documents.IProgramDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }
            var documentContainer = (ActiproSoftware.Text.IEditorDocument)document;

            var indicator = documentContainer.GetEditIndicatorManager().GetInstance();
            if (indicator == null)
            {
                return;
            }

            var range = indicator.VersionRange.Translate(documentContainer.CurrentSnapshot).StartLine.SnapshotRange;

            if (range.IsDeleted)
            {
                return;
            }

            if (Debugger.EditLine(new Documents.ValProgramLine(document.CurrentProgram.Id, range.StartPosition.DisplayLine),
                                             range.Text))
            {
                ClearDocumentInEditionMode(document);
            }
        }

        /// <inheritdoc />
        public void CancelEdit(Documents.IProgramDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }
            var documentContainer = (ActiproSoftware.Text.IEditorDocument)document;

            var indicator = documentContainer.GetEditIndicatorManager().GetInstance();
            if (indicator == null)
            {
                return;
            }

            var range = indicator.VersionRange.Translate(documentContainer.CurrentSnapshot).StartLine.SnapshotRange;

            if (range.IsDeleted)
            {
                return;
            }

            if (documentContainer.UndoHistory.UndoStack.Count > 0)
            {
                documentContainer.UndoHistory.Undo(documentContainer.UndoHistory.UndoStack.Count);
            }
            ClearDocumentInEditionMode(document);
        }

        private void ClearDocumentInEditionMode(Documents.IProgramDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }
            ((ActiproSoftware.Text.IEditorDocument)document).GetEditIndicatorManager().Clear();
        }

        /// <inheritdoc />
        public void SetDocumentInEditionMode(Documents.IProgramDocument document, int displayLine)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }
            if (displayLine < 1)
            {
                throw new System.ArgumentOutOfRangeException(nameof(displayLine), "displayLine should be greater or equals than 1");
            }

            if (IsInEditMode(document))
            {
                return;
            }

            var documentContainer = (ActiproSoftware.Text.IEditorDocument)document;
            var actiproSnapshot = documentContainer.CurrentSnapshot;

            if (displayLine > actiproSnapshot.Lines.Count)
            {
                return;
            }

            ActiproSoftware.Text.ITextSnapshotLine line = actiproSnapshot.Lines[displayLine - 1 /* ActiproSoftware snapshot lines are 0 based*/];
            if (!this.CanEditStatement(new Documents.TextSnapshotOffset(new Documents.ActiproTextSnapshot(line.Snapshot), line.StartOffset)))
            {
                return;
            }

            documentContainer.UndoHistory.Clear();

            EditIndicatorTag tag = new EditIndicatorTag(line.Text);
            ActiproSoftware.Text.TextSnapshotRange range = IncludeNewLine(line);
            documentContainer.GetEditIndicatorManager().SetInstance(range, tag);
        }

        /// <inheritdoc />
        public void ToggleBreakpoint(Documents.TextSnapshotOffset snapshotOffset)
        {
            Documents.IProgramDocument document = snapshotOffset.Snapshot.Document;
            var range = snapshotOffset.GetStatementRange();
            if (document == null || range.IsZeroLength)
            {
                return;
            }

            Breakpoint newBreakpoint = CreateBreakpoint(document, range.StartPosition.Line+ 1);

            Breakpoint oldBreakpoint = Debugger.Breakpoints.FirstOrDefault(bp => Equals(bp.LocationLine, newBreakpoint.LocationLine));
            if (oldBreakpoint != null)
            {
                Debugger.RemoveBreakpoints(new[] { oldBreakpoint });
            }
            else if (IsOnValidStatement(snapshotOffset))
            {
                Debugger.AddBreakpoints(new[] { newBreakpoint });
            }
        }

        /// <inheritdoc />
        public bool IsOnValidStatement(Documents.TextSnapshotOffset snapshotOffset)
        {
            return IsOnValidStatementCore(snapshotOffset);
        }

        /// <inheritdoc />
        public bool CanEditStatement(Documents.TextSnapshotOffset snapshotOffset)
        {
            return GetStartStatementToken(snapshotOffset) != null;
        }

        /// <inheritdoc />
        public void ToggleEditMode(Documents.IProgramDocument document, int displayLine)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }
            Documents.IProgramDocument documentCore = document;

            if (IsInEditMode(documentCore))
            {
                CommitEdit(documentCore);
            }
            else
            {
                int realDisplayLine = displayLine;
                SetDocumentInEditionMode(documentCore, realDisplayLine);
            }
        }

        /// <summary>
        /// Verify if the token of the snapshot is valid. A valid token is any token except:
        /// EOL Token - It is not valid to put a Breakpoint on a EOL Token because this token doesn't exist at runtime
        /// Comments and BlockDelimiter - It is not valid to put in edit mode one of this token
        /// </summary>
        /// <param name="snapshotOffset">The document with the Val code.</param>
        /// <returns><b>True</b> if it is a valid breakpoint to edit, <b>False</b> otherwise</returns>
        public static bool IsOnValidStatementCore(Documents.TextSnapshotOffset snapshotOffset)
        {
            return CanAddBreakpointOnToken(GetStartStatementToken(snapshotOffset));
        }

        /// <summary>
        /// Gets the start token of the statement at the given offset (it doesn't include the indentation token)
        /// </summary>
        /// <param name="snapshotOffset"></param>
        /// <returns></returns>
        private static IToken GetStartStatementToken(Documents.TextSnapshotOffset snapshotOffset)
        {
            if(!(snapshotOffset.Snapshot.Document is ActiproSoftware.Text.IEditorDocument document))
            {
                return null;
            }
            var statementRange = snapshotOffset.GetStatementRange();
            if (statementRange.IsZeroLength)
            {
                return null;
            }

            var reader = snapshotOffset.Snapshot.ToActipro().GetReader(statementRange.StartOffset);

            //We go to the next token because the character can be a WhiteSpace character that the lexer doesn't send
            //(the lexer filter the whitespaces)
            if (reader.IsCharacterWhitespace)
            {
                reader.GoToNextToken(t => !(t == null || t.Id == (int) Interop.Language.SyntaxToken.Indentation));
            }

            return reader.Token;
        }

        private static bool CanAddBreakpointOnToken(IToken token)
        {
            if(token == null)
            {
                return false;
            }
            switch ((Interop.Language.SyntaxToken)token.Id)
            {
                case Interop.Language.SyntaxToken.OneLineComment:
                case Interop.Language.SyntaxToken.BlockDelimiterStart:
                case Interop.Language.SyntaxToken.BlockDelimiterEnd:
                case Interop.Language.SyntaxToken.Eol:
                case Interop.Language.SyntaxToken.EndOfFile:
                    return false;
                default:
                    return true;
            }
        }

        private static ActiproSoftware.Text.TextSnapshotRange IncludeNewLine(ActiproSoftware.Text.ITextSnapshotLine line)
        {
            return new ActiproSoftware.Text.TextSnapshotRange(line.Snapshot, line.StartOffset, line.EndOffsetIncludingLineTerminator);
        }

        private static Breakpoint CreateBreakpoint(Documents.IProgramDocument document, int displayLine)
        {
            var documentContainer = (ActiproSoftware.Text.IEditorDocument)document;
            var actiproSnapshot = documentContainer.CurrentSnapshot;

            if (displayLine - 1 >= actiproSnapshot.Lines.Count)
            {
                return new Breakpoint(new Documents.ValProgramLine(document.CurrentProgram.Id, displayLine), BreakpointState.Error);
            }
            ActiproSoftware.Text.ITextSnapshotReader reader = actiproSnapshot.GetReader(new ActiproSoftware.Text.TextPosition(displayLine - 1, 1));

            //We go to the next token because the character can be a WhiteSpace character that the lexer doesn't send
            //(the lexer filter the whitespaces)
            if (reader.IsCharacterWhitespace)
            {
                reader.GoToNextToken(t => !(t == null || t.Id == (int)Interop.Language.SyntaxToken.Indentation));
            }

            BreakpointState state = CanAddBreakpointOnToken(reader.Token) ? BreakpointState.Enabled : BreakpointState.Error;
            return new Breakpoint(new Documents.ValProgramLine(document.CurrentProgram.Id, displayLine), state);
        }
    }
}
