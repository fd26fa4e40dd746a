// Plain stand-in for the editor library's UI part (highlighting styles), written from 002's calls.
using System.Windows.Media;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation
{
    /// <summary>A highlighting style holding its brushes and border settings.</summary>
    public class HighlightingStyle : IHighlightingStyle
    {
        public HighlightingStyle()
        {
        }

        public HighlightingStyle(Brush foreground)
        {
            Foreground = foreground;
        }

        public HighlightingStyle(Brush foreground, Brush background)
        {
            Foreground = foreground;
            Background = background;
        }

        /// <inheritdoc />
        public Brush Foreground { get; set; }

        /// <inheritdoc />
        public Brush Background { get; set; }

        /// <inheritdoc />
        public Brush BorderBrush { get; set; }

        /// <inheritdoc />
        public HighlightingStyleBorderCornerStyle BorderCornerStyle { get; set; }

        /// <inheritdoc />
        public HighlightingStyleLineStyle BorderStyle { get; set; }

        /// <summary>Gets or sets whether the background runs on past the end of each line's text.</summary>
        public bool BackgroundSpansVirtualSpace { get; set; }
    }
}
