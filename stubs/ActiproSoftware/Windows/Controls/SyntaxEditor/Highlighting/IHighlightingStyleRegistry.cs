// Plain stand-in for the editor library's UI part (highlighting styles), written from 002's calls.
using ActiproSoftware.Text;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting
{
    /// <summary>The highlighting styles of classification types.</summary>
    public interface IHighlightingStyleRegistry
    {
        /// <summary>Gets the style registered for <paramref name="classificationType"/>, or null.</summary>
        IHighlightingStyle this[IClassificationType classificationType] { get; }

        /// <summary>Registers (or replaces) the style of <paramref name="classificationType"/>.</summary>
        void Register(IClassificationType classificationType, IHighlightingStyle style);
    }
}
