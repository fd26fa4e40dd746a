// Part of the working replacement of the editor library (text model), written from 002's calls.
using System;

namespace ActiproSoftware.Text
{
    /// <summary>A text that changes through <see cref="ITextChange"/>s, each making a new <see cref="CurrentSnapshot"/>.</summary>
    public interface ITextDocument
    {
        ITextSnapshot CurrentSnapshot { get; }
        string FileName { get; set; }
        int TabSize { get; set; }
        bool AutoConvertTabsToSpaces { get; set; }
        bool IsModified { get; set; }

        ITextChange CreateTextChange(ITextChangeType type);
        void SetText(string text);

        event EventHandler<TextSnapshotChangingEventArgs> TextChanging;
        event EventHandler<TextSnapshotChangedEventArgs> TextChanged;
        event EventHandler IsModifiedChanged;
    }

    /// <summary>A document whose text is read by a language: lexed, parsed, and keyed properties.</summary>
    public interface ICodeDocument : ITextDocument
    {
        ISyntaxLanguage Language { get; set; }

        /// <summary>The result of the language's parser for the latest snapshot (null without a parser).</summary>
        Parsing.IParseData ParseData { get; }

        Utility.IPropertyDictionary Properties { get; }

        event EventHandler LanguageChanged;
        event EventHandler ParseDataChanged;
    }

    /// <summary>A code document as an editor shows it: indicators and undo history.</summary>
    public interface IEditorDocument : ICodeDocument
    {
        Windows.Controls.SyntaxEditor.Indicators.IIndicatorManager IndicatorManager { get; }
        IUndoHistory UndoHistory { get; }
    }

    /// <summary>The applied changes that can be undone, and the undone ones that can be redone.</summary>
    public interface IUndoHistory
    {
        System.Collections.Generic.IReadOnlyCollection<ITextChange> UndoStack { get; }
        System.Collections.Generic.IReadOnlyCollection<ITextChange> RedoStack { get; }
        bool CanUndo { get; }
        bool CanRedo { get; }
        bool Undo();
        bool Undo(int count);
        bool Redo();
        void Clear();
    }

    /// <summary>A change that is about to be applied; setting <see cref="Cancel"/> stops it.</summary>
    public class TextSnapshotChangingEventArgs : EventArgs
    {
        public TextSnapshotChangingEventArgs(ITextSnapshot snapshot, ITextChange textChange)
        {
            Snapshot = snapshot;
            TextChange = textChange;
        }

        public ITextSnapshot Snapshot { get; }
        public ITextChange TextChange { get; }
        public bool Cancel { get; set; }
    }

    /// <summary>A change that was applied, with the snapshots before and after it.</summary>
    public class TextSnapshotChangedEventArgs : EventArgs
    {
        public TextSnapshotChangedEventArgs(ITextSnapshot oldSnapshot, ITextSnapshot newSnapshot, ITextChange textChange)
        {
            OldSnapshot = oldSnapshot;
            NewSnapshot = newSnapshot;
            TextChange = textChange;
        }

        public ITextSnapshot OldSnapshot { get; }
        public ITextSnapshot NewSnapshot { get; }
        public ITextChange TextChange { get; }

        /// <summary>The range of the new snapshot that the change touched.</summary>
        public TextSnapshotRange ChangedSnapshotRange
        {
            get
            {
                if (TextChange == null || TextChange.Operations.Count == 0 || NewSnapshot == null)
                {
                    return TextSnapshotRange.Deleted;
                }

                int start = int.MaxValue, end = 0, delta = 0;
                foreach (ITextChangeOperation operation in TextChange.Operations)
                {
                    start = System.Math.Min(start, operation.StartOffset + delta);
                    end = System.Math.Max(end, operation.StartOffset + delta + operation.InsertionLength);
                    delta += operation.InsertionLength - operation.DeletionLength;
                }

                return new TextSnapshotRange(NewSnapshot, start, end);
            }
        }
    }
}
