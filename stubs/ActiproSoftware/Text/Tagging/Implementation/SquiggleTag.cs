// Plain stand-in for the editor library's UI part (tagging), written from 002's calls.
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;

namespace ActiproSoftware.Text.Tagging.Implementation
{
    /// <summary>A squiggle-line tag with the content shown on hover.</summary>
    public class SquiggleTag : ISquiggleTag
    {
        /// <inheritdoc />
        public IClassificationType ClassificationType { get; set; }

        /// <inheritdoc />
        public IContentProvider ContentProvider { get; set; }
    }
}
