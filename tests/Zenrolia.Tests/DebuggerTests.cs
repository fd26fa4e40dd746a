/*
 * Checks that the document debugger and program document view model keep a debugger's breakpoints
 * and current-statement indicator in step with a program document. RobotDebugger stands in for the
 * robot's debugger: it stores the breakpoints handed to it, raises BreakpointsChanged unless
 * suspended, and moves the current statement when a test calls MoveTo. The document is built from
 * the fixed six-line Code through ProgramEditorFactory, with OpenProgram reporting the program
 * open with that code. The helper at turns a one-based display line and column into an offset,
 * debuggerLines reads back the debugger's lines in one state and lineOf finds where an indicator
 * starts. Edits apply inside a live view model, which is what carries document changes back to the
 * debugger.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using ActiproSoftware.Text;
using Zenrolia.Robotics.Language.Models.Debugger;
using Zenrolia.Robotics.Language.Models.Documents;
using Zenrolia.Robotics.Language.Models.Language;
using Zenrolia.Robotics.Language.Models.Types;
using Zenrolia.Robotics.Language.Models.Watchers;
using Zenrolia.Robotics.Language.Services;
using Zenrolia.Robotics.Language.ViewModels;
using Xunit;

namespace Zenrolia.Tests
{
    /// <summary>The debugger in the program document (002, Debugger and ViewModels).</summary>
    public class DebuggerTests
    {
        /// <summary>Line 1 begin, 2 a comment, 3 a statement, 4 empty, 5 a statement, 6 end (no newline after it).</summary>
        private const string Code = "begin\n  // set a\n  a = 1\n\n  call b()\nend";

        /// <summary>
        /// Both the document and the breakpoints use this id; MoveTo with another id must clear the
        /// indicator.
        /// </summary>
        private readonly ValProgramId m_programId = new ValProgramId("Disk://app/start.pgx", "start");

        /// <summary>
        /// One debugger per test instance, so breakpoints never carry over between tests.
        /// </summary>
        private readonly RobotDebugger m_debugger = new RobotDebugger();

        /// <summary>
        /// Built with no host; the document gets its code from OpenProgram.
        /// </summary>
        private readonly ActiproSyntaxLanguage m_language = new ActiproSyntaxLanguage(null);

        private readonly IProgramDocument m_document;

        private readonly ValDocumentDebugger m_documentDebugger;

        /// <summary>
        /// Hands the debugger to the language as <see cref="ActiproSyntaxLanguage.RegisterDebugger"/> does, less the
        /// editor view's input sink (it takes WPF input, which does not load under Mono).
        /// </summary>
        public DebuggerTests()
        {
            // Wraps the same debugger the language is given, so both see one breakpoint list.
            m_documentDebugger = new ValDocumentDebugger(m_debugger);
            m_language.RegisterService<IValDebugger>(m_debugger);
            // The document reads Code through OpenProgram, which reports every program open.
            m_document = new ProgramEditorFactory().Create(m_language, new ValProgram(new OpenProgram(Code), m_programId));
        }

        /// <summary>
        /// The program document also serves as the editor document whose text and indicators the
        /// tests read and change.
        /// </summary>
        private IEditorDocument editorDocument => (IEditorDocument)m_document;

        /// <summary>The offset <paramref name="column"/> of display line <paramref name="displayLine"/>, as the document's debugger takes it.</summary>
        private Robotics.Language.Models.Documents.TextSnapshotOffset at(int displayLine, int column = 0)
        {
            var snapshot = editorDocument.CurrentSnapshot;
            // Display lines are one-based and Lines is zero-based, hence the -1; e.g. at(3, 4) is
            // four characters into "  a = 1", on "=".
            return new Robotics.Language.Models.Documents.TextSnapshotOffset(new ActiproTextSnapshot(snapshot), snapshot.Lines[displayLine - 1].StartOffset + column);
        }

        private int[] debuggerLines(BreakpointState state = BreakpointState.Enabled)
        {
            // Breakpoints in the given state, as sorted display lines, so tests can compare whole
            // arrays.
            return m_debugger.Breakpoints.Where(bp => bp.State == state).Select(bp => bp.LocationLine.DisplayLine).OrderBy(l => l).ToArray();
        }

        /// <summary>The display line where an indicator starts, or null when there is none.</summary>
        private int? lineOf<TTag>(ActiproSoftware.Text.Tagging.TagVersionRange<TTag> indicator) where TTag : ActiproSoftware.Text.Tagging.ITag
        {
            // Maps the indicator's range onto the current snapshot so the line reflects edits made
            // since it was placed; a null indicator gives null.
            return indicator?.VersionRange.Translate(editorDocument.CurrentSnapshot).StartPosition.DisplayLine;
        }

        [Fact]
        public void A_breakpoint_toggled_on_a_statement_reaches_the_debugger_and_one_on_a_comment_an_empty_line_or_begin_is_refused()
        {
            m_documentDebugger.ToggleBreakpoint(at(3, 4));
            Assert.Equal(new[] { 3 }, debuggerLines());
            Assert.Equal(m_programId, m_debugger.Breakpoints.Single().LocationLine.ProgramId);

            m_documentDebugger.ToggleBreakpoint(at(2));
            m_documentDebugger.ToggleBreakpoint(at(4));
            m_documentDebugger.ToggleBreakpoint(at(1));
            m_documentDebugger.ToggleBreakpoint(at(6));
            Assert.Equal(new[] { 3 }, debuggerLines());
            Assert.False(m_documentDebugger.IsOnValidStatement(at(2)));
            Assert.True(m_documentDebugger.IsOnValidStatement(at(5)));

            m_documentDebugger.ToggleBreakpoint(at(3));
            Assert.Empty(m_debugger.Breakpoints);
        }

        [Fact]
        public void Text_edits_move_the_document_breakpoints_in_the_debugger_and_mark_those_left_on_a_comment()
        {
            // The view model exists only for this block; it is what reports text edits to the
            // debugger.
            using (new ProgramDocumentViewModel(m_document, m_debugger))
            {
                m_documentDebugger.ToggleBreakpoint(at(3));
                m_documentDebugger.ToggleBreakpoint(at(5));
                // Each toggled breakpoint also shows as one indicator in the document.
                Assert.Equal(2, editorDocument.IndicatorManager.Breakpoints.GetInstances().Count());

                // A line inserted above both moves them one line down.
                var change = editorDocument.CreateTextChange(TextChangeTypes.Typing);
                change.InsertText(editorDocument.CurrentSnapshot.Lines[1].StartOffset, "  b = 2\n");
                change.Apply();
                Assert.Equal(new[] { 4, 6 }, debuggerLines());

                // The first becomes a comment: it stays, in error.
                change = editorDocument.CreateTextChange(TextChangeTypes.Typing);
                change.InsertText(editorDocument.CurrentSnapshot.Lines[3].StartOffset + 2, "//");
                change.Apply();
                Assert.Equal(new[] { 6 }, debuggerLines());
                // The commented breakpoint stays with the debugger, in the error state rather than
                // removed.
                Assert.Equal(new[] { 4 }, debuggerLines(BreakpointState.Error));
            }
        }

        [Fact]
        public void A_paste_that_moves_a_breakpoint_and_comments_it_out_marks_it_on_its_new_line_and_moves_the_others()
        {
            using (new ProgramDocumentViewModel(m_document, m_debugger))
            {
                m_documentDebugger.ToggleBreakpoint(at(3));
                m_documentDebugger.ToggleBreakpoint(at(5));

                // "  a = 1" moves to line 4 behind "//"; "  call b()" moves to line 6.
                var change = editorDocument.CreateTextChange(TextChangeTypes.Paste);
                change.InsertText(editorDocument.CurrentSnapshot.Lines[2].StartOffset, "  b = 2\n  // ");
                change.Apply();
                Assert.Equal(new[] { 6 }, debuggerLines());
                Assert.Equal(new[] { 4 }, debuggerLines(BreakpointState.Error));

                // A later edit above them moves both.
                change = editorDocument.CreateTextChange(TextChangeTypes.Typing);
                change.InsertText(editorDocument.CurrentSnapshot.Lines[1].StartOffset, "\n");
                change.Apply();
                Assert.Equal(new[] { 7 }, debuggerLines());
                // A breakpoint in error is still moved by later edits.
                Assert.Equal(new[] { 5 }, debuggerLines(BreakpointState.Error));
            }
        }

        [Fact]
        public void The_current_statement_follows_the_debugger_while_it_runs_this_program()
        {
            using (new ProgramDocumentViewModel(m_document, m_debugger))
            {
                m_debugger.MoveTo(m_programId, 3, null);
                Assert.Equal(3, lineOf(editorDocument.IndicatorManager.CurrentStatement.GetInstance()));

                m_debugger.MoveTo(m_programId, 5, null);
                Assert.Equal(5, lineOf(editorDocument.IndicatorManager.CurrentStatement.GetInstance()));

                // Another program id removes the indicator from this document.
                m_debugger.MoveTo(new ValProgramId("Disk://app/other.pgx", "other"), 5, null);
                Assert.Null(editorDocument.IndicatorManager.CurrentStatement.GetInstance());
            }
        }

        /// <summary>The host's view of which programs are open: this one is, with its code.</summary>
        private sealed class OpenProgram : IProgramEditorWatcher
        {
            private readonly string m_code;

            public OpenProgram(string code)
            {
                m_code = code;
            }

            /// <summary>
            /// Every program id is reported open, so the document takes its code from
            /// GetEditorCodeForThisProgram.
            /// </summary>
            public bool IsThisProgramOpen(ValProgramId programId) => true;

            public string GetEditorCodeForThisProgram(ValProgramId programId) => m_code;
        }

        /// <summary>
        /// The robot's debugger as a caller hands it in: it keeps the breakpoints it is given and tells where the program
        /// stands. It is not debugging, so the document stays editable.
        /// </summary>
        private sealed class RobotDebugger : IValDebugger
        {
            /// <summary>
            /// The breakpoints handed in, compared by Equals when adding and removing.
            /// </summary>
            private readonly List<Breakpoint> m_breakpoints = new List<Breakpoint>();
            /// <summary>
            /// Nesting depth of SuspendBreakpointsChanged; events are raised only while it is 0.
            /// </summary>
            private int m_suspended;

            /// <summary>Stops the program <paramref name="programId"/> on a line, with the line it runs next.</summary>
            public void MoveTo(ValProgramId programId, int currentLine, int? nextLine)
            {
                // With no nextLine the current statement has no following line.
                CurrentStatementInfo = new CurrentStatementInfo(new ValProgramLine(programId, currentLine), nextLine.HasValue ? new ValProgramLine(programId, nextLine.Value) : (ValProgramLine?)null);
                CurrentStatementChanged?.Invoke(this, new CurrentStatementChangedEventArgs(CurrentStatementInfo));
            }

            public bool IsDebugging(IProgramDocument document) => false;

            /// <summary>
            /// IsDebugging is always false, so this event has nothing to raise and keeps no
            /// handlers.
            /// </summary>
            public event EventHandler IsDebuggingChanged { add { } remove { } }

            public CurrentStatementInfo? CurrentStatementInfo { get; private set; }

            public event EventHandler<CurrentStatementChangedEventArgs> CurrentStatementChanged;

            /// <summary>
            /// Completes at once with a single value, moving nothing.
            /// </summary>
            public IObservable<Unit> RequestMoveCurrentStatementAsync(int displayLine) => Observable.Return(Unit.Default);

            /// <summary>
            /// ToList returns a new list, so callers enumerating it are not affected by later adds
            /// or removes.
            /// </summary>
            public IEnumerable<Breakpoint> Breakpoints => m_breakpoints.ToList();

            public event EventHandler BreakpointsChanged;

            public IDisposable SuspendBreakpointsChanged()
            {
                m_suspended++;
                // Disposing undoes one level of suspension and raises the event if that was the
                // last level.
                return Disposable.Create(() =>
                {
                    m_suspended--;
                    onBreakpointsChanged();
                });
            }

            public void AddBreakpoints(IEnumerable<Breakpoint> breakpoints)
            {
                // Breakpoints already held are skipped, so adding the same one twice keeps one
                // entry.
                m_breakpoints.AddRange(breakpoints.Where(bp => !m_breakpoints.Contains(bp)).ToList());
                onBreakpointsChanged();
            }

            public void RemoveBreakpoints(IEnumerable<Breakpoint> breakpoints)
            {
                // Remove takes out the first equal entry; a breakpoint not held is ignored.
                breakpoints.ToList().ForEach(bp => m_breakpoints.Remove(bp));
                onBreakpointsChanged();
            }

            private void onBreakpointsChanged()
            {
                if (m_suspended == 0)
                {
                    BreakpointsChanged?.Invoke(this, EventArgs.Empty);
                }
            }

            /// <summary>
            /// Refuses every line edit.
            /// </summary>
            public bool EditLine(ValProgramLine line, string text) => false;

            public void RequestDebugQuickInfo(IValDebugContext debugContext)
            {
            }

            /// <summary>
            /// Logical and system paths are the same here.
            /// </summary>
            public string GetLogicalPathFromSystemPath(string applicationPath) => applicationPath;

            public IObservable<IValDebugContext> ValDebugContext => Observable.Empty<IValDebugContext>();
        }
    }
}
