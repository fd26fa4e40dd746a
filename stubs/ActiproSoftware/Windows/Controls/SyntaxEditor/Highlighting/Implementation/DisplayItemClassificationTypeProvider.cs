// Plain stand-in for the editor library's UI part (highlighting styles), written from 002's calls.
using System.Collections.Generic;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Implementation;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation
{
    /// <summary>
    /// The classification types of the editor's own display items (such as matched delimiters) and their default styles.
    /// </summary>
    public class DisplayItemClassificationTypeProvider
    {
        private static readonly IClassificationType DelimiterMatchingType = new ClassificationType("DelimiterMatching", "Matched delimiters");

        private readonly IHighlightingStyleRegistry m_registry;

        /// <summary>Registers in the ambient registry.</summary>
        public DisplayItemClassificationTypeProvider()
            : this(null)
        {
        }

        public DisplayItemClassificationTypeProvider(IHighlightingStyleRegistry registry)
        {
            m_registry = registry;
        }

        /// <summary>Gets the classification type of matched delimiters.</summary>
        public IClassificationType DelimiterMatching => DelimiterMatchingType;

        /// <summary>
        /// Registers a default style for each display item that has none yet, and returns the display items' classification types.
        /// </summary>
        public IEnumerable<IClassificationType> RegisterAll()
        {
            var registry = m_registry ?? AmbientHighlightingStyleRegistry.Instance;
            var types = new[] { DelimiterMatching };
            foreach (var type in types)
            {
                if (registry[type] == null)
                {
                    registry.Register(type, new HighlightingStyle());
                }
            }
            return types;
        }
    }
}
