/*
 * Registers highlighting styles for the debugger's three classification types in a style registry.
 * The next statement gets light green with black text, read-only regions get light grey, and edit
 * regions get white with black text.
 */
using System.Windows.Media;

using ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;

namespace Zenrolia.Robotics.Language.Models.Debugger
{
    /// <summary>
    /// Represents an <see cref="IClassificationType" /> registry that contains debugger specific
    /// classifications.
    /// </summary>
    public class DebuggerClassificationTypeProvider : IClassificationTypeProvider
    {
        private readonly IHighlightingStyleRegistry m_registry;

        public DebuggerClassificationTypeProvider(IHighlightingStyleRegistry registry)
        {
            m_registry = registry;
        }

        /// <summary>
        /// Without an argument the ambient registry is used, so the styles apply to every editor
        /// that reads from that shared registry.
        /// </summary>
        public DebuggerClassificationTypeProvider()
        : this(AmbientHighlightingStyleRegistry.Instance)
        {
        }

        /// <inheritdoc />
        public virtual void RegisterAll()
        {
            var style = new HighlightingStyle();
            style.Background = new SolidColorBrush(Color.FromRgb(180, 228, 180));
            style.Foreground = Brushes.Black;
            m_registry.Register(NextStatementIndicatorTag.NextStatementClassificationType, style);

            style = new HighlightingStyle();
            style.Background = new SolidColorBrush(Color.FromRgb(240, 240, 240));
            // The grey shading runs past the end of each line's text, so read-only lines appear
            // shaded across the full width of the view.
            style.BackgroundSpansVirtualSpace = true;
            m_registry.Register(ReadOnlyIndicatorTag.ReadOnlyClassificationType, style);

            style = new HighlightingStyle();
            style.Background = Brushes.White;
            style.BackgroundSpansVirtualSpace = true;
            style.Foreground = Brushes.Black;
            m_registry.Register(EditIndicatorTag.EditClassificationType, style);
        }
    }
}
