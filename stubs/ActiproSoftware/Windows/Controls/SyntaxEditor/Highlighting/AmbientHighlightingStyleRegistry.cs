// Plain stand-in for the editor library's UI part (highlighting styles), written from 002's calls.
using ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting
{
    /// <summary>The style registry shared by every editor that is given none of its own.</summary>
    public static class AmbientHighlightingStyleRegistry
    {
        public static IHighlightingStyleRegistry Instance { get; } = new HighlightingStyleRegistry();
    }
}
