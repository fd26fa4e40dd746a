// Plain stand-in for the editor library's UI part (highlighting styles), written from 002's calls.
using System.Windows.Media;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting
{
    /// <summary>How text of a classification type is drawn.</summary>
    public interface IHighlightingStyle
    {
        Brush Foreground { get; set; }

        Brush Background { get; set; }

        Brush BorderBrush { get; set; }

        HighlightingStyleBorderCornerStyle BorderCornerStyle { get; set; }

        HighlightingStyleLineStyle BorderStyle { get; set; }
    }

    /// <summary>The corners of a highlighting style's border.</summary>
    public enum HighlightingStyleBorderCornerStyle
    {
        Square,
    }

    /// <summary>The line of a highlighting style's border.</summary>
    public enum HighlightingStyleLineStyle
    {
        Default,
    }
}
