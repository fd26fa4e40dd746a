// Plain stand-in for the editor library's UI part (editor control and views), written from 002's calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ActiproSoftware.Text;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
    /// <summary>
    /// The editor. The stand-in is no WPF control and draws nothing: it keeps a document, a caret and one view, lays the
    /// lines out on a fixed grid (an indicator margin, then monospace text) for hit testing, and hands the document's text
    /// changes and the caret's moves to the language's event sinks.
    /// </summary>
    public class SyntaxEditor
    {
        /// <summary>The width of the indicator margin, left of the text.</summary>
        public const double IndicatorMarginWidth = 20;

        /// <summary>The width, from the left, of the part of the indicator margin where glyphs are drawn.</summary>
        public const double IndicatorAreaWidth = 16;

        public const double CharacterWidth = 8;

        public const double LineHeight = 16;

        private static readonly IEditorViewMargin IndicatorMargin = new ViewMargin("Indicator");

        private IEditorDocument m_document;
        private IEditorView m_activeView;

        public SyntaxEditor()
        {
            Caret = new EditorCaret(this);
            IntelliPrompt = new SyntaxEditorIntelliPrompt();
        }

        /// <summary>Gets or sets the document edited.</summary>
        public IEditorDocument Document
        {
            get => m_document;
            set
            {
                if (m_document != null)
                {
                    m_document.TextChanging -= OnDocumentTextChanging;
                    m_document.TextChanged -= OnDocumentTextChanged;
                }

                m_document = value;
                ((EditorCaret)Caret).SetOffset(0);
                if (m_document != null)
                {
                    m_document.TextChanging += OnDocumentTextChanging;
                    m_document.TextChanged += OnDocumentTextChanged;
                }
            }
        }

        /// <summary>Gets the view, made on first use (a view names WPF types, which load only where WPF runs).</summary>
        public IEditorView ActiveView => m_activeView ?? (m_activeView = new EditorView(this));

        public ICaret Caret { get; }

        /// <summary>Gets the IntelliPrompt sessions open in the editor.</summary>
        public SyntaxEditorIntelliPrompt IntelliPrompt { get; }

        /// <summary>Returns what lies under <paramref name="point"/> (relative to the editor).</summary>
        public IHitTestResult HitTest(Point point)
        {
            // Hit testing uses a fixed layout: the margin widths above, 16-unit lines and 8-unit
            // characters, with no scrolling. The library's control instead tests against its
            // rendered, scrolled views and margins.
            var type = point.X < IndicatorAreaWidth ? HitTestResultType.InteriorIndicatorArea
                : point.X < IndicatorMarginWidth ? HitTestResultType.ViewMarginArea
                : HitTestResultType.ViewTextArea;
            var margin = type == HitTestResultType.ViewTextArea ? null : IndicatorMargin;
            var snapshot = m_document?.CurrentSnapshot;
            if (snapshot == null)
            {
                return new HitTestResult(type, margin, null, ActiveView, null, 0, point);
            }

            var lineIndex = (int)Math.Floor(point.Y / LineHeight);
            if (lineIndex < 0 || lineIndex >= snapshot.Lines.Count)
            {
                return new HitTestResult(type, margin, null, ActiveView, snapshot, lineIndex < 0 ? 0 : snapshot.Length, point);
            }

            var line = snapshot.Lines[lineIndex];
            var column = Math.Max(0, (int)Math.Round((point.X - IndicatorMarginWidth) / CharacterWidth));
            var offset = Math.Min(line.StartOffset + column, line.EndOffset);
            return new HitTestResult(type, margin, new EditorViewLine(line), ActiveView, snapshot, offset, point);
        }

        private IEnumerable<T> GetEventSinks<T>()
        {
            return m_document?.Language?.GetServices<T>().ToList() ?? Enumerable.Empty<T>();
        }

        private void OnDocumentTextChanging(object sender, TextSnapshotChangingEventArgs e)
        {
            var args = new EditorSnapshotChangingEventArgs(e.TextChange);
            foreach (var sink in GetEventSinks<IEditorDocumentTextChangeEventSink>())
            {
                sink.NotifyDocumentTextChanging(this, args);
            }

            e.Cancel |= args.Cancel;
        }

        private void OnDocumentTextChanged(object sender, TextSnapshotChangedEventArgs e)
        {
            ((EditorCaret)Caret).SetOffset(new TextSnapshotOffset(e.OldSnapshot, Math.Min(Caret.Offset, e.OldSnapshot.Length)).TranslateTo(e.NewSnapshot).Offset);

            string typedText = null;
            var isTypedWordStart = false;
            var operations = e.TextChange?.Operations;
            if (e.TextChange?.Type?.Key == TextChangeTypes.Typing.Key && operations.Count == 1 && operations[0].InsertionLength > 0)
            {
                typedText = operations[0].InsertedText;
                var start = operations[0].StartOffset;
                isTypedWordStart = char.IsLetterOrDigit(typedText[0]) && (start == 0 || !char.IsLetterOrDigit(e.NewSnapshot.GetSubstring(start - 1, 1)[0]));
            }

            var args = new EditorSnapshotChangedEventArgs(e, typedText, isTypedWordStart);
            foreach (var sink in GetEventSinks<IEditorDocumentTextChangeEventSink>())
            {
                sink.NotifyDocumentTextChanged(this, args);
            }
        }

        private void OnCaretMoved()
        {
            foreach (var sink in GetEventSinks<IEditorViewSelectionChangeEventSink>())
            {
                sink.NotifySelectionChanged(ActiveView, new EditorViewSelectionEventArgs());
            }
        }

        private sealed class EditorCaret : ICaret
        {
            private readonly SyntaxEditor m_editor;
            private int m_offset;

            public EditorCaret(SyntaxEditor editor)
            {
                m_editor = editor;
            }

            public int Offset
            {
                get => m_offset;
                set
                {
                    var length = m_editor.Document?.CurrentSnapshot.Length ?? 0;
                    if (SetOffset(Math.Max(0, Math.Min(value, length))))
                    {
                        m_editor.OnCaretMoved();
                    }
                }
            }

            public TextPosition Position
            {
                get => m_editor.Document?.CurrentSnapshot.OffsetToPosition(m_offset) ?? new TextPosition(0, 0);
                set
                {
                    if (m_editor.Document != null)
                    {
                        Offset = m_editor.Document.CurrentSnapshot.PositionToOffset(value);
                    }
                }
            }

            public bool SetOffset(int offset)
            {
                var moved = offset != m_offset;
                m_offset = offset;
                return moved;
            }
        }

        private sealed class EditorView : IEditorView, ITextViewSelection
        {
            public EditorView(SyntaxEditor editor)
            {
                SyntaxEditor = editor;
                IntelliPrompt = new EditorViewIntelliPrompt(this);
            }

            public SyntaxEditor SyntaxEditor { get; }

            /// <summary>
            /// This view has no visual, so the stub returns null, where the library's view returns
            /// the element it renders in.
            /// </summary>
            public IInputElement VisualElement => null;

            public ITextSnapshot CurrentSnapshot => SyntaxEditor.Document?.CurrentSnapshot;

            public ITextViewSelection Selection => this;

            public EditorViewIntelliPrompt IntelliPrompt { get; }

            /// <summary>
            /// Start and end are both the caret, so the selection here is always empty, unlike the
            /// library's view, whose selection can span text between an anchor and the caret.
            /// </summary>
            public int StartOffset => SyntaxEditor.Caret.Offset;

            public int EndOffset => SyntaxEditor.Caret.Offset;

            public ITextSnapshotReader GetReader() => CurrentSnapshot?.GetReader(SyntaxEditor.Caret.Offset);
        }

        private sealed class EditorViewLine : IEditorViewLine
        {
            private readonly ITextSnapshotLine m_line;

            public EditorViewLine(ITextSnapshotLine line)
            {
                m_line = line;
            }

            public int StartOffset => m_line.StartOffset;

            public TextPosition StartPosition => new TextPosition(m_line.Index, 0);

            /// <summary>
            /// Bounds come from the fixed grid rather than from measured text; for example, line
            /// index 2 with 10 characters gives a rectangle at (20, 32) sized 80 by 16.
            /// </summary>
            public Rect Bounds => new Rect(IndicatorMarginWidth, m_line.Index * LineHeight, m_line.Length * CharacterWidth, LineHeight);
        }

        private sealed class ViewMargin : IEditorViewMargin
        {
            public ViewMargin(string key)
            {
                Key = key;
            }

            public string Key { get; }
        }

        private sealed class HitTestResult : IHitTestResult
        {
            public HitTestResult(HitTestResultType type, IEditorViewMargin viewMargin, IEditorViewLine viewLine, IEditorView view, ITextSnapshot snapshot, int offset, Point location)
            {
                Type = type;
                ViewMargin = viewMargin;
                ViewLine = viewLine;
                View = view;
                Snapshot = snapshot;
                Offset = offset;
                Location = location;
            }

            public HitTestResultType Type { get; }

            public IEditorViewMargin ViewMargin { get; }

            public IEditorViewLine ViewLine { get; }

            public IEditorView View { get; }

            public ITextSnapshot Snapshot { get; }

            public int Offset { get; }

            public Point Location { get; }

            public ITextSnapshotReader GetReader() => Snapshot?.GetReader(Offset);
        }
    }
}
