/*
 * Indicator tag for edit regions. It carries optional initial text, reports the edit
 * classification so the registered white style applies, and draws the Add16 image as its glyph.
 */
using System.Windows;
using System.Windows.Controls;

using ActiproSoftware.Text;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Text.Tagging;
using ActiproSoftware.Text.Tagging.Implementation;
using ActiproSoftware.Windows.Controls.SyntaxEditor;

using SRS.Resources;

namespace Zenrolia.Robotics.Language.Models.Debugger
{
    /// <summary>
    /// Represents an <see cref="IIndicatorTag" /> for editing within read-only regions.
    /// </summary>
    public class EditIndicatorTag : IndicatorClassificationTagBase
    {
        /// <summary>
        /// Represents an <see cref="IClassificationType" /> that returns <see cref="EditIndicatorTag" />
        /// instances.
        /// </summary>
        public static readonly ClassificationType EditClassificationType = new ClassificationType("Edit");

        public EditIndicatorTag(string text)
        {
            InitialText = text;
        }

        /// <summary>
        /// Gets the text initially prefilled into the editEditor.
        /// </summary>
        public string InitialText { get; }

        /// <summary>
        /// Leaves InitialText null.
        /// </summary>
        public EditIndicatorTag()
        : this(null)
        {
        }

        /// <inheritdoc />
        public override IClassificationType ClassificationType => EditClassificationType;

        /// <inheritdoc />
        public override FrameworkElement CreateGlyph(IEditorViewLine viewLine, TagSnapshotRange<IIndicatorTag> tagRange, Rect bounds)
        {
            // The glyph size is the smaller of width and height minus 2, rounded and clamped to
            // the range 8 to 16. For example, bounds of 20×14 give 12, 30×30 give 16 and 6×6 give
            // 8.
            var size = System.Math.Max(8, System.Math.Min(16, System.Math.Round(System.Math.Min(bounds.Width, bounds.Height) - 2)));
            var icon = Images.Add16.Value;

            // UseLayoutRounding keeps the image on whole device pixels, so the small icon does not
            // blur.
            return new Image
            {
                Source = icon,
                UseLayoutRounding = true,
                Width = size,
                Height = size
            };
        }
    }
}
