/*
 * Registers the display-item classification types, then restyles two highlights in a style
 * registry: delimiter matching and the word-highlight classification. The registry used is the one
 * passed to the constructor, or the ambient registry when none was given.
 */
using System.Windows.Media;
using ActiproSoftware.Text;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;
using System.Linq;
using Zenrolia.Robotics.Language.Services;

namespace Zenrolia.Robotics.Language.Models
{
    public class ActiproDisplayItemClassificationTypeProvider : 
        DisplayItemClassificationTypeProvider, IClassificationTypeProvider
    {
        public ActiproDisplayItemClassificationTypeProvider()
        {
        }

        public ActiproDisplayItemClassificationTypeProvider(IHighlightingStyleRegistry registry) : base(registry)
        {
            m_registry = registry;
        }

        private readonly IHighlightingStyleRegistry m_registry;
        /// <summary>
        /// The parameterless constructor leaves m_registry null, which makes this fall back to the
        /// shared ambient registry.
        /// </summary>
        private IHighlightingStyleRegistry Registry => m_registry ?? AmbientHighlightingStyleRegistry.Instance;

        void IClassificationTypeProvider.RegisterAll()
        {
            // ToArray forces the whole returned sequence to be enumerated; the array itself is
            // discarded.
            var _ = RegisterAll().ToArray();

            // Runs after the registration above so that the delimiter-matching style is present;
            // the style is changed in place, so the change shows wherever it is used.
            IHighlightingStyle l_delimeterMatchingStyle = Registry[DelimiterMatching];
            // A null foreground keeps matched delimiters in their normal text colour. The fill
            // reuses the border's RGB at alpha 0x80 instead of 0xFF, so the text stays readable
            // beneath it.
            l_delimeterMatchingStyle.Foreground = null;
            l_delimeterMatchingStyle.Background =
                new SolidColorBrush(Color.FromArgb((byte) 0x80, (byte) 0xAD, (byte) 0xD8, (byte) 0xE6));
            l_delimeterMatchingStyle.BorderBrush =
                new SolidColorBrush(Color.FromArgb((byte) 0xFF, (byte) 0xAD, (byte) 0xD8, (byte) 0xE6));
            l_delimeterMatchingStyle.BorderCornerStyle = HighlightingStyleBorderCornerStyle.Square;
            l_delimeterMatchingStyle.BorderStyle = HighlightingStyleLineStyle.Default;

            // Same scheme for word highlights: the fill has the border's RGB at alpha 64 of 255,
            // with an opaque square border.
            IHighlightingStyle lis_style = new HighlightingStyle(
                null,
                new SolidColorBrush(Color.FromArgb((byte)64, (byte)192, (byte)192, (byte)192)))
            {
                BorderBrush = new SolidColorBrush(Color.FromArgb((byte)0xFF, (byte)0xC0, (byte)0xC0, (byte)0xC0)),
                BorderCornerStyle = HighlightingStyleBorderCornerStyle.Square,
                BorderStyle = HighlightingStyleLineStyle.Default,
            };

            Registry.Register(WordHighlightTagger.WordHighlightClassificationType, lis_style);
        }
    }
}
