// Plain stand-in for the editor library's UI part (highlighting styles), written from 002's calls.
using System.Collections.Generic;
using ActiproSoftware.Text;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation
{
    /// <summary>A style registry keyed by the classification type's key.</summary>
    public class HighlightingStyleRegistry : IHighlightingStyleRegistry
    {
        private readonly Dictionary<string, IHighlightingStyle> m_styles = new Dictionary<string, IHighlightingStyle>();

        /// <inheritdoc />
        public IHighlightingStyle this[IClassificationType classificationType]
        {
            get
            {
                lock (m_styles)
                {
                    return classificationType != null && m_styles.TryGetValue(classificationType.Key, out var style) ? style : null;
                }
            }
        }

        /// <inheritdoc />
        public void Register(IClassificationType classificationType, IHighlightingStyle style)
        {
            lock (m_styles)
            {
                m_styles[classificationType.Key] = style;
            }
        }
    }
}
