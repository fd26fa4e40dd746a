/*
 * Indicator tag for read-only regions. It reports the read-only classification, whose light grey
 * style the debugger classification provider registers, and shows no icon in the indicator margin.
 */
using System.Windows;
using System.Windows.Controls;

using ActiproSoftware.Text;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Text.Tagging;
using ActiproSoftware.Text.Tagging.Implementation;
using ActiproSoftware.Windows.Controls.SyntaxEditor;

namespace Zenrolia.Robotics.Language.Models.Debugger
{
    /// <summary>
    /// Represents an <see cref="IIndicatorTag" /> for showing read-only regions.
    /// </summary>
    public class ReadOnlyIndicatorTag : IndicatorClassificationTagBase
    {
        /// <summary>
        /// Represents an <see cref="IClassificationType" /> that returns <see cref="ReadOnlyIndicatorTag" />
        /// instances.
        /// </summary>
        public static readonly ClassificationType ReadOnlyClassificationType =
            new ClassificationType("ReadOnly", "Read-Only Region");

        /// <inheritdoc />
        public override IClassificationType ClassificationType => ReadOnlyClassificationType;

        /// <inheritdoc />
        public override FrameworkElement CreateGlyph(IEditorViewLine viewLine, TagSnapshotRange<IIndicatorTag> tagRange, Rect bounds)
        {
            // An empty Grid is returned, so the margin gets an element that draws nothing for
            // read-only lines.
            return new Grid();
        }
    }
}
