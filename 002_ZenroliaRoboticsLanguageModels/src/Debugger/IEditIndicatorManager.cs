using ActiproSoftware.Windows.Controls.SyntaxEditor.Indicators;

namespace Zenrolia.Robotics.Language.Models.Debugger
{
    /// <summary>
    /// The document's edit indicator: the one line that can be edited while debugging.
    /// </summary>
    public interface IEditIndicatorManager : ISingleTextRangeIndicatorManager<EditIndicatorTagger, EditIndicatorTag>
    {
    }
}
