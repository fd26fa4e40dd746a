using System.Collections.Generic;
using System.Linq;

using ActiproSoftware.Text;
using ActiproSoftware.Text.Tagging;
using ActiproSoftware.Text.Tagging.Implementation;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Indicators;

using Zenrolia.Robotics.Language.Models.Debugger;
using Zenrolia.Robotics.Language.Models.Documents;

using TextSnapshotOffset = Zenrolia.Robotics.Language.Models.Documents.TextSnapshotOffset;

namespace Zenrolia.Robotics.Language.ViewModels
{
	/// <summary>
	/// View model for a program document.
	/// </summary>
	public class ProgramDocumentViewModel : System.IDisposable
	{
		#region Fields

		/// <summary>
		/// May be null; then no event is subscribed, no indicator is drawn and Dispose does
		/// nothing.
		/// </summary>
		private readonly IValDebugger m_debugger;
		private readonly IProgramDocument m_document;
		/// <summary>
		/// Same object as m_document seen through its editor interface, so every program document
		/// passed in must also be an IEditorDocument or the constructor's cast throws.
		/// </summary>
		private readonly IEditorDocument m_editorDocument;
		/// <summary>
		/// One closure per breakpoint tag drawn, each unsubscribing the PropertyChanged handler
		/// given to that tag's Breakpoint; run and emptied before the tags are rebuilt and on
		/// Dispose.
		/// </summary>
		private readonly List<System.Action> m_breakpointHandlerRemovers = new List<System.Action>();

		#endregion //Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ProgramDocumentViewModel" /> class.
		/// </summary>
		/// <param name="document">The document to view.</param>
		/// <param name="debugger">The debugger instance.</param>
		public ProgramDocumentViewModel(IProgramDocument document, IValDebugger debugger)
		{
			this.m_document = document;
			this.m_editorDocument = (IEditorDocument) document;
			this.m_debugger = debugger;
			if (this.m_debugger != null)
			{
				this.m_debugger.BreakpointsChanged += this.OnDebuggerBreakpointsChanged;
				this.m_debugger.CurrentStatementChanged += this.OnCurrentStatementChanged;
				this.m_debugger.IsDebuggingChanged += this.OnIsDebuggingChanged;
				this.m_editorDocument.TextChanged += this.OnTextChanged;
				this.UpdateDocumentState();
				this.UpdateDocumentBreakpoints();
				this.UpdateCurrentStatementInfo(this.m_debugger.CurrentStatementInfo);
			}
		}

		#endregion //Constructors

		#region Methods

		private void OnIsDebuggingChanged(object sender, System.EventArgs e)
		{
			this.UpdateDocumentState();
		}

		private void UpdateDocumentState()
		{
			// Cleared first on both branches, so turning debugging off leaves the text editable
			// and turning it on does not stack a second read-only range.
			this.m_editorDocument.GetReadOnlyIndicatorManager().Clear();
			if (this.m_debugger.IsDebugging((IProgramDocument) this.m_editorDocument))
			{
				// While debugging, the whole current snapshot is read-only and the statement
				// markers are left as they are.
				this.m_editorDocument.GetReadOnlyIndicatorManager().Add(this.m_editorDocument.CurrentSnapshot.SnapshotRange);
				return;
			}

			// Outside a debug session the edit, current statement and next-line markers are
			// cleared as well.
			this.m_editorDocument.GetEditIndicatorManager().Clear();
			this.m_editorDocument.IndicatorManager.CurrentStatement.Clear();
			this.m_editorDocument.GetNextLineIndicatorManager().Clear();
		}

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			if (this.m_debugger != null)
			{
				this.m_debugger.CurrentStatementChanged -= this.OnCurrentStatementChanged;
				this.m_editorDocument.TextChanged -= this.OnTextChanged;
				this.m_debugger.BreakpointsChanged -= this.OnDebuggerBreakpointsChanged;
				this.m_debugger.IsDebuggingChanged -= this.OnIsDebuggingChanged;
				// Without this the Breakpoint objects would keep their handlers, and through them
				// this view model's tags.
				this.DetachBreakpointHandlers();
			}
		}

		private void DetachBreakpointHandlers()
		{
			foreach (var remove in this.m_breakpointHandlerRemovers)
			{
				remove();
			}

			// Emptied so a later call does not run the same removers again.
			this.m_breakpointHandlerRemovers.Clear();
		}

		private void OnDebuggerBreakpointsChanged(object sender, System.EventArgs e)
		{
			this.UpdateDocumentBreakpoints();
		}

		private void OnTextChanged(object sender, TextSnapshotChangedEventArgs e)
		{
			// The whole change raises one BreakpointsChanged, once the breakpoints stand on their new lines
			using (this.m_debugger.SuspendBreakpointsChanged())
			{
				// Update breakpoint validity based on the changes
				this.UpdateDocumentBreakpointStates();

				// Apply changes to the model
				var documentBreakpoints = new HashSet<Breakpoint>(this.GetDocumentBreakpoints());
				// The differences use Breakpoint's Equals and GetHashCode: what the tags show but
				// the debugger lacks is added, what the debugger has but no tag shows is removed,
				// in a single call.
				var debuggerBreakpoints = new HashSet<Breakpoint>(this.GetDebuggerBreakpoints());

				var toAdd = new HashSet<Breakpoint>(documentBreakpoints);
				toAdd.ExceptWith(debuggerBreakpoints);
				var toRemove = new HashSet<Breakpoint>(debuggerBreakpoints);
				toRemove.ExceptWith(documentBreakpoints);
				this.m_debugger.AddRemoveBreakpoints(toAdd, toRemove);
			}
		}

		private void OnCurrentStatementChanged(object sender, CurrentStatementChangedEventArgs e)
		{
			this.UpdateCurrentStatementInfo(e.Info);
		}

		/// <summary>
		/// Re-checks each breakpoint tag after an edit: deleted ranges are skipped, the rest get
		/// IsEnabled from whether their start still lies on a valid statement, and the debugger's
		/// breakpoint is replaced when that disagrees with its state.
		/// </summary>
		private void UpdateDocumentBreakpointStates()
		{
			var breakpointIndicatorTagVersionRanges = this.m_editorDocument.IndicatorManager.Breakpoints.GetInstances();
			foreach (var breakpointIndicatorTagVersionRange in breakpointIndicatorTagVersionRanges)
			{
				// Tag ranges are versioned; translating to the current snapshot gives where the
				// tag sits after the edit.
				var breakpointTagVersionRange = breakpointIndicatorTagVersionRange.VersionRange.Translate(this.m_editorDocument.CurrentSnapshot);
				if (breakpointTagVersionRange.IsDeleted)
				{
					continue;
				}

				// Check if breakpoint is on valid statements
				breakpointIndicatorTagVersionRange.Tag.IsEnabled = ValDocumentDebugger.IsOnValidStatementCore(new TextSnapshotOffset(
					new ActiproTextSnapshot(breakpointTagVersionRange.Snapshot),
					breakpointTagVersionRange.StartOffset));

				this.UpdateBreakpoint(breakpointIndicatorTagVersionRange, breakpointTagVersionRange.StartLine.Index + 1);
			}
		}

		/// <summary>
		/// Acts only when tag and Breakpoint disagree: an Enabled breakpoint whose tag was just set
		/// false is removed and re-added at displayLine in Error state. When they agree nothing is
		/// sent here, even if the line moved.
		/// </summary>
		private void UpdateBreakpoint(TagVersionRange<BreakpointIndicatorTag> breakpointTagVersionRange, int displayLine)
		{
			// UpdateDocumentBreakpoints stores the debugger's Breakpoint in Tag.Tag; every
			// breakpoint tag must carry one for this cast.
			var bp = (Breakpoint) breakpointTagVersionRange.Tag.Tag;
			var enabled = bp.State == BreakpointState.Enabled;
			if (enabled != breakpointTagVersionRange.Tag.IsEnabled)
			{
				// This debugger comes from the document language's services, not from m_debugger.
				var debugger = ((ICodeDocument) this.m_editorDocument).Language.GetService<IValDebugger>();
				debugger.RemoveBreakpoints(new[] { bp });
				debugger.AddBreakpoints(new[]{new Breakpoint(new ValProgramLine(bp.LocationLine.ProgramId, displayLine),
					breakpointTagVersionRange.Tag.IsEnabled ?
					BreakpointState.Enabled :
					BreakpointState.Error)});
			}
		}

		/// <summary>
		/// Rebuilds every breakpoint tag from this program's debugger breakpoints; old tags and
		/// handlers go first, so repeated calls add no duplicate glyphs or subscriptions.
		/// </summary>
		private void UpdateDocumentBreakpoints()
		{
			this.m_editorDocument.IndicatorManager.Breakpoints.Clear();
			this.DetachBreakpointHandlers();

			var snapshot = this.m_editorDocument.CurrentSnapshot;

			this.GetDebuggerBreakpoints().ForEach(bp =>
			{
				var range = this.m_document.GetLineRange(bp.LocationLine.DisplayLine);
				// A breakpoint whose line is gone or empty gets no tag but stays in the debugger.
				if (!range.IsDeleted && !range.IsZeroLength)
				{
					var isOnValidStatement = ValDocumentDebugger.IsOnValidStatementCore(
						new TextSnapshotOffset(new ActiproTextSnapshot(range.Snapshot), range.StartOffset));

					if (!isOnValidStatement)
					{
						// Changes the debugger's own Breakpoint before the handler below is
						// attached, so the new tag takes Error from its initializer.
						bp.State = BreakpointState.Error;
					}

					BreakpointIndicatorTag breakpointIndicatorTag = new BreakpointIndicatorTag()
					{
						IsEnabled = bp.State == BreakpointState.Enabled
					};
					breakpointIndicatorTag.Tag = bp;
					// Keeps the glyph's enabled look in step with later state changes made on the
					// Breakpoint.
					System.ComponentModel.PropertyChangedEventHandler handler = (o, e) =>
					{
						breakpointIndicatorTag.IsEnabled = bp.State == BreakpointState.Enabled;
					};
					bp.PropertyChanged += handler;
					this.m_breakpointHandlerRemovers.Add(() => bp.PropertyChanged -= handler);

					this.m_editorDocument.IndicatorManager.Breakpoints.Add(
						new TextSnapshotRange(snapshot, range),
						breakpointIndicatorTag);
				}
			});
		}

		private void UpdateCurrentStatementInfo(CurrentStatementInfo? info)
		{
			this.UpdateCurrentStatement(info);
			this.UpdateNextLine(info);
		}

		private void UpdateCurrentStatement(CurrentStatementInfo? info)
		{
			if (this.m_editorDocument == null)
			{
				return;
			}

			// Cleared when there is no info, no current line, or the line belongs to another
			// program, so only the running program's document shows the marker.
			if (!info.HasValue || !info.Value.CurrentLine.HasValue || !object.Equals(this.m_document.CurrentProgram.Id, info.Value.CurrentLine.Value.ProgramId))
			{
				this.m_editorDocument.IndicatorManager.CurrentStatement.Clear();
				return;
			}

			var range = GetStatementRange(this.m_editorDocument, info.Value.CurrentLine.Value.DisplayLine);
			// A deleted or empty range clears the marker rather than leaving it on an old line.
			if (!range.IsDeleted && !range.IsZeroLength)
			{
				this.m_editorDocument.IndicatorManager.CurrentStatement.SetInstance(
					new TextSnapshotRange(this.m_editorDocument.CurrentSnapshot, range));
			}
			else
			{
				this.m_editorDocument.IndicatorManager.CurrentStatement.Clear();
			}
		}

		private void UpdateNextLine(CurrentStatementInfo? info)
		{
			var document = (IEditorDocument) this.m_document;
			if (document == null)
			{
				return;
			}

			if (!info.HasValue || !info.Value.NextLine.HasValue || !object.Equals(this.m_document.CurrentProgram.Id, info.Value.NextLine.Value.ProgramId))
			{
				document.IndicatorManager.Clear<NextStatementIndicatorTagger, NextStatementIndicatorTag>();
				return;
			}

			var statementText = GetStatementRange(document, info.Value.NextLine.Value.DisplayLine);

			// The old tag is cleared before any new one is added, so at most one next-statement
			// marker is drawn, and none when the new range is empty.
			document.IndicatorManager.Clear<NextStatementIndicatorTagger, NextStatementIndicatorTag>();
			if (!statementText.IsDeleted && !statementText.IsZeroLength)
			{
				AddNextStatement(document, statementText);
			}
		}

		/// <summary>
		/// The only mention of the next statement tag, which draws a WPF glyph, kept apart so that the method every
		/// current statement change runs through does not need WPF to be compiled.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void AddNextStatement(IEditorDocument document, TextSnapshotRange statementText)
		{
			document.IndicatorManager.Add<NextStatementIndicatorTagger, NextStatementIndicatorTag>(new TextSnapshotRange(document.CurrentSnapshot, statementText), new NextStatementIndicatorTag());
		}

		/// <summary>
		/// Builds breakpoints from where the tags now sit: this program's id, the 1-based line of
		/// the translated start, and Enabled or Error from the statement check; deleted ranges drop
		/// out, and the list is built at once before the debugger is changed.
		/// </summary>
		private IEnumerable<Breakpoint> GetDocumentBreakpoints()
		{
			return this.m_editorDocument.IndicatorManager.Breakpoints
				.GetInstances()
				.Select(o => new
				{
					Range = o.VersionRange.Translate(this.m_editorDocument.CurrentSnapshot),
					Instance = o
				})
				.Where(o => !o.Range.IsDeleted)
				.Select(o => new Breakpoint(
					new ValProgramLine(this.m_document.CurrentProgram.Id, o.Range.StartLine.Index + 1),
					ValDocumentDebugger.IsOnValidStatementCore(
						new TextSnapshotOffset(new ActiproTextSnapshot(o.Range.Snapshot), o.Range.StartOffset)) ? BreakpointState.Enabled : BreakpointState.Error))
				.ToList();
		}

		/// <summary>
		/// Filtered to this document's program, so breakpoints of other programs are neither drawn
		/// nor removed here.
		/// </summary>
		private List<Breakpoint> GetDebuggerBreakpoints()
		{
			return this.m_debugger.Breakpoints
				.Where(bp => object.Equals(this.m_document.CurrentProgram.Id, bp.LocationLine.ProgramId))
				.ToList();
		}

		private static TextSnapshotRange GetStatementRange(ITextDocument document, int displayLine)
		{
			var relevantLineRange = document.CurrentSnapshot.Lines.GetLineTextRange(displayLine - 1);
			return new TextSnapshotOffset(
					new ActiproTextSnapshot(document.CurrentSnapshot),
					relevantLineRange.StartOffset)
				.GetStatementRange();
		}

		#endregion //Methods

	}
}
