// Part of the working replacement of the editor library (text model), written from 002's calls.
using System;
using System.Collections.Generic;
using System.Linq;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Text.Parsing.Implementation;
using ActiproSoftware.Text.Utility;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Indicators;

namespace ActiproSoftware.Text.Implementation
{
    /// <summary>
    /// A document: its current snapshot, the language that reads it, the parse data of the language's parser (made
    /// again, synchronously, after every change), keyed properties, undo history and indicators.
    /// </summary>
    public class EditorDocument : IEditorDocument
    {
        private readonly object m_gate = new object();
        private ITextSnapshot m_currentSnapshot;
        private ISyntaxLanguage m_language;
        private IParseData m_parseData;
        private bool m_isModified;
        private IIndicatorManager m_indicatorManager;
        private int m_tabSize = 4;

        public EditorDocument()
        {
            m_currentSnapshot = new TextSnapshot(this, new TextVersion(this, 0, 0), string.Empty);
            UndoHistory = new TextUndoHistory(this);
        }

        public ITextSnapshot CurrentSnapshot => m_currentSnapshot;

        /// <summary>The current text.</summary>
        public string Text => m_currentSnapshot.Text;

        public string FileName { get; set; }

        public int TabSize
        {
            get => m_tabSize;
            set => m_tabSize = Math.Max(1, value);
        }

        public bool AutoConvertTabsToSpaces { get; set; }

        public bool IsModified
        {
            get => m_isModified;
            set
            {
                if (m_isModified != value)
                {
                    m_isModified = value;
                    IsModifiedChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public ISyntaxLanguage Language
        {
            get => m_language;
            set
            {
                if (!ReferenceEquals(m_language, value))
                {
                    m_language = value;
                    LanguageChanged?.Invoke(this, EventArgs.Empty);
                    Reparse();
                }
            }
        }

        public IParseData ParseData => m_parseData;

        public IPropertyDictionary Properties { get; } = new PropertyDictionary();

        public IIndicatorManager IndicatorManager => m_indicatorManager ?? (m_indicatorManager = new IndicatorManager(this));

        public IUndoHistory UndoHistory { get; }

        public event EventHandler<TextSnapshotChangingEventArgs> TextChanging;
        public event EventHandler<TextSnapshotChangedEventArgs> TextChanged;
        public event EventHandler IsModifiedChanged;
        public event EventHandler LanguageChanged;
        public event EventHandler ParseDataChanged;

        public ITextChange CreateTextChange(ITextChangeType type) => m_currentSnapshot.CreateTextChange(type);

        /// <summary>Replaces the whole text; this starts the document afresh: no undo step, not modified.</summary>
        public void SetText(string text)
        {
            ITextChange change = CreateTextChange(TextChangeTypes.SetText);
            change.ReplaceText(new TextRange(0, m_currentSnapshot.Length), text ?? string.Empty);
            change.Apply();
        }

        /// <summary>Applies <paramref name="change"/>: makes the next snapshot, records the undo step, parses and tells the handlers.</summary>
        internal bool ApplyTextChange(TextChange change)
        {
            ITextSnapshot oldSnapshot;
            ITextSnapshot newSnapshot;
            lock (m_gate)
            {
                oldSnapshot = m_currentSnapshot;
                if (!ReferenceEquals(change.Snapshot, oldSnapshot))
                {
                    change.Rebase(oldSnapshot);
                }

                IList<TextChangeOperation> operations = change.SortedOperations.ToList();
                if (operations.Count == 0)
                {
                    return false;
                }

                var changing = new TextSnapshotChangingEventArgs(oldSnapshot, change);
                TextChanging?.Invoke(this, changing);
                if (changing.Cancel)
                {
                    return false;
                }

                string text = oldSnapshot.Text;
                var builder = new System.Text.StringBuilder(text.Length);
                int position = 0;
                foreach (TextChangeOperation operation in operations)
                {
                    builder.Append(text, position, operation.StartOffset - position).Append(operation.InsertedText);
                    position = operation.StartOffset + operation.DeletionLength;
                }

                builder.Append(text, position, text.Length - position);

                var oldVersion = (TextVersion)oldSnapshot.Version;
                var newVersion = new TextVersion(this, oldVersion.Number + 1, builder.Length);
                oldVersion.SetNext(newVersion, operations);
                newSnapshot = new TextSnapshot(this, newVersion, builder.ToString());
                m_currentSnapshot = newSnapshot;
                change.SetApplied(newSnapshot);
            }

            if (change.Type == TextChangeTypes.SetText)
            {
                UndoHistory.Clear();
                IsModified = false;
            }
            else
            {
                ((TextUndoHistory)UndoHistory).Record(change);
                IsModified = true;
            }

            Reparse();
            TextChanged?.Invoke(this, new TextSnapshotChangedEventArgs(oldSnapshot, newSnapshot, change));
            return true;
        }

        /// <summary>Runs the language's parser over the current snapshot and keeps its result.</summary>
        protected void Reparse()
        {
            ITextSnapshot snapshot = m_currentSnapshot;
            IParser parser = m_language?.GetService<IParser>();
            IParseData parseData = null;
            if (parser != null)
            {
                var request = new ParseRequest(FileName ?? GetHashCode().ToString(), snapshot.GetTextBufferReader(), parser, null) { Snapshot = snapshot };
                parseData = parser.Parse(request);
            }

            if (ReferenceEquals(snapshot, m_currentSnapshot))
            {
                m_parseData = parseData;
                ParseDataChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public override string ToString() => FileName ?? base.ToString();
    }

    /// <summary>The undo and redo stacks of an <see cref="EditorDocument"/>.</summary>
    public class TextUndoHistory : IUndoHistory
    {
        private readonly EditorDocument m_document;
        private readonly List<TextChange> m_undo = new List<TextChange>();
        private readonly List<TextChange> m_redo = new List<TextChange>();

        public TextUndoHistory(EditorDocument document)
        {
            m_document = document;
        }

        public IReadOnlyCollection<ITextChange> UndoStack => m_undo.AsReadOnly();
        public IReadOnlyCollection<ITextChange> RedoStack => m_redo.AsReadOnly();
        public bool CanUndo => m_undo.Count > 0;
        public bool CanRedo => m_redo.Count > 0;

        internal void Record(TextChange change)
        {
            if (change.Type == TextChangeTypes.Undo || change.Type == TextChangeTypes.Redo)
            {
                return;
            }

            m_undo.Add(change);
            m_redo.Clear();
        }

        public bool Undo() => Undo(1);

        public bool Undo(int count)
        {
            bool any = false;
            for (int i = 0; i < count && m_undo.Count > 0; i++)
            {
                TextChange change = m_undo[m_undo.Count - 1];
                m_undo.RemoveAt(m_undo.Count - 1);
                TextChange inverse = Invert(change, TextChangeTypes.Undo);
                if (inverse.Apply())
                {
                    m_redo.Add(inverse);
                    any = true;
                }
            }

            return any;
        }

        public bool Redo()
        {
            if (m_redo.Count == 0)
            {
                return false;
            }

            TextChange undone = m_redo[m_redo.Count - 1];
            m_redo.RemoveAt(m_redo.Count - 1);
            TextChange inverse = Invert(undone, TextChangeTypes.Redo);
            if (!inverse.Apply())
            {
                return false;
            }

            m_undo.Add(inverse);
            return true;
        }

        public void Clear()
        {
            m_undo.Clear();
            m_redo.Clear();
        }

        /// <summary>The change that takes <paramref name="change"/>'s new snapshot back to its old text.</summary>
        private static TextChange Invert(TextChange change, ITextChangeType type)
        {
            var inverse = new TextChange(change.NewSnapshot, type);
            int delta = 0;
            foreach (TextChangeOperation operation in change.SortedOperations)
            {
                int start = operation.StartOffset + delta;
                inverse.ReplaceText(new TextRange(start, start + operation.InsertionLength), operation.DeletedText);
                delta += operation.InsertionLength - operation.DeletionLength;
            }

            return inverse;
        }
    }
}
