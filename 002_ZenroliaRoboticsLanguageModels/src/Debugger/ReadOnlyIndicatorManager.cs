/*
 * Binds the read-only indicator tagger and tag through the Actipro text-range manager, rather than
 * the single-range base the other two managers use.
 */
using ActiproSoftware.Windows.Controls.SyntaxEditor.Indicators;

namespace Zenrolia.Robotics.Language.Models.Debugger
{
    internal class ReadOnlyIndicatorManager : TextRangeIndicatorManager<ReadOnlyIndicatorTagger, ReadOnlyIndicatorTag>, IReadOnlyIndicatorManager
    {
        public ReadOnlyIndicatorManager(IIndicatorManager indicatorManager)
            : base(indicatorManager)
        {
        }
    }
}
