/*
 * Binds the next-statement indicator tagger and tag to the editor through the Actipro single-range
 * manager, adding no behaviour of its own.
 */
using ActiproSoftware.Windows.Controls.SyntaxEditor.Indicators;

namespace Zenrolia.Robotics.Language.Models.Debugger
{
    internal class NextStatementIndicatorManager : SingleTextRangeIndicatorManager<NextStatementIndicatorTagger, NextStatementIndicatorTag>, INextStatementIndicatorManager
    {
        public NextStatementIndicatorManager(IIndicatorManager indicatorManager)
            :base(indicatorManager)
        {
        }
    }
}
