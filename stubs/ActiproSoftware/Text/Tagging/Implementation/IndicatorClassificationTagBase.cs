// Plain stand-in for the editor library's UI part (tagging), written from 002's calls.
using System.Windows;
using ActiproSoftware.Windows.Controls.SyntaxEditor;

namespace ActiproSoftware.Text.Tagging.Implementation
{
    /// <summary>An indicator tag that also classifies its range, so the range gets the classification's style.</summary>
    public abstract class IndicatorClassificationTagBase : IIndicatorTag, IClassificationTag
    {
        /// <inheritdoc />
        public abstract IClassificationType ClassificationType { get; }

        /// <summary>Creates the element drawn in the indicator margin (none by default).</summary>
        public virtual FrameworkElement CreateGlyph(IEditorViewLine viewLine, TagSnapshotRange<IIndicatorTag> tagRange, Rect bounds)
        {
            return null;
        }
    }
}
