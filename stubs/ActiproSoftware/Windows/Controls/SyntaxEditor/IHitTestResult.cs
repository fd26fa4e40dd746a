// Plain stand-in for the editor library's UI part (editor control and views), written from 002's calls.
using System.Windows;
using ActiproSoftware.Text;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
    /// <summary>What lies under a point of an editor.</summary>
    public interface IHitTestResult
    {
        HitTestResultType Type { get; }

        /// <summary>Gets the margin under the point, or null.</summary>
        IEditorViewMargin ViewMargin { get; }

        /// <summary>Gets the line under the point, or null below the last line.</summary>
        IEditorViewLine ViewLine { get; }

        IEditorView View { get; }

        ITextSnapshot Snapshot { get; }

        /// <summary>Gets the offset nearest to the point.</summary>
        int Offset { get; }

        /// <summary>Gets the point, relative to the editor.</summary>
        Point Location { get; }

        /// <summary>Returns a reader placed at <see cref="Offset"/>.</summary>
        ITextSnapshotReader GetReader();
    }

    /// <summary>The part of the editor under a point.</summary>
    public enum HitTestResultType
    {
        /// <summary>The text area.</summary>
        ViewTextArea,

        /// <summary>A margin, outside its indicator area.</summary>
        ViewMarginArea,

        /// <summary>The area of the indicator margin where indicator glyphs are drawn.</summary>
        InteriorIndicatorArea,
    }

    /// <summary>A margin of a view, such as the indicator margin (key "Indicator").</summary>
    public interface IEditorViewMargin
    {
        string Key { get; }
    }

    /// <summary>A line as a view lays it out.</summary>
    public interface IEditorViewLine
    {
        int StartOffset { get; }

        TextPosition StartPosition { get; }

        /// <summary>Gets the line's bounds, relative to the editor.</summary>
        Rect Bounds { get; }
    }
}
