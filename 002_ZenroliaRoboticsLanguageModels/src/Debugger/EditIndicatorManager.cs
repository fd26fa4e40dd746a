/*
 * Binds the edit indicator tagger and tag to the editor through the Actipro single-range indicator
 * manager, adding nothing of its own.
 */
using ActiproSoftware.Windows.Controls.SyntaxEditor.Indicators;

namespace Zenrolia.Robotics.Language.Models.Debugger
{
    internal class EditIndicatorManager : SingleTextRangeIndicatorManager<EditIndicatorTagger, EditIndicatorTag>, IEditIndicatorManager
    {
        public EditIndicatorManager(IIndicatorManager indicatorManager)
            : base(indicatorManager)
        {
        }
    }
}
