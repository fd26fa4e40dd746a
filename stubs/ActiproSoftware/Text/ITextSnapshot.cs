// Part of the working replacement of the editor library (text model), written from 002's calls.
using ActiproSoftware.Text.Exporters;

namespace ActiproSoftware.Text
{
    /// <summary>The text of a document at one version; it never changes.</summary>
    public interface ITextSnapshot
    {
        ITextDocument Document { get; }
        ITextVersion Version { get; }
        string Text { get; }
        int Length { get; }
        ITextSnapshotLineCollection Lines { get; }

        /// <summary>The range of the whole text.</summary>
        TextSnapshotRange SnapshotRange { get; }

        string GetSubstring(int offset, int length);
        string GetSubstring(TextRange textRange);

        TextPosition OffsetToPosition(int offset);
        int PositionToOffset(TextPosition position);
        TextRange PositionRangeToTextRange(TextPositionRange positionRange);
        TextPositionRange TextRangeToPositionRange(TextRange textRange);

        /// <summary>A reader of the snapshot's characters and tokens placed at <paramref name="offset"/>.</summary>
        ITextSnapshotReader GetReader(int offset);
        ITextSnapshotReader GetReader(TextPosition position);

        /// <summary>A reader of the snapshot's characters, for a lexer or parser.</summary>
        ITextBufferReader GetTextBufferReader();

        /// <summary>A change whose offsets are given in this snapshot; applying it makes a new snapshot of the document.</summary>
        ITextChange CreateTextChange(ITextChangeType type);

        string Export(ITextExporter exporter);
    }

    /// <summary>One line of a snapshot, without its line terminator.</summary>
    public interface ITextSnapshotLine
    {
        ITextSnapshot Snapshot { get; }
        int Index { get; }
        int StartOffset { get; }

        /// <summary>The offset of the line terminator (or of the end of the text on the last line).</summary>
        int EndOffset { get; }

        /// <summary>The offset after the line terminator.</summary>
        int EndOffsetIncludingLineTerminator { get; }

        int Length { get; }
        string Text { get; }

        /// <summary>The width of the leading whitespace, tabs counted to the document's tab stops.</summary>
        int IndentAmount { get; }

        TextRange TextRange { get; }
        TextSnapshotRange SnapshotRange { get; }
        ITextSnapshotLine NextLine { get; }
        ITextSnapshotLine PreviousLine { get; }
    }

    /// <summary>The lines of a snapshot, by zero-based index.</summary>
    public interface ITextSnapshotLineCollection : System.Collections.Generic.IReadOnlyList<ITextSnapshotLine>
    {
        TextRange GetLineTextRange(int lineIndex);
        ITextSnapshotLine FromOffset(int offset);
    }
}
