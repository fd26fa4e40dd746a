// Plain stand-in for the editor library's UI part (editor control and views), written from 002's calls.
using ActiproSoftware.Text;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
    /// <summary>Language service that gives the indentation of a new line.</summary>
    public interface IIndentProvider
    {
        IndentMode Mode { get; }

        /// <summary>Returns the indentation of the line at <paramref name="snapshotOffset"/>.</summary>
        int GetIndentAmount(TextSnapshotOffset snapshotOffset, int currentIndent);
    }

    /// <summary>How new lines are indented.</summary>
    public enum IndentMode
    {
        /// <summary>The indent provider works out the indentation.</summary>
        Smart,
    }
}
