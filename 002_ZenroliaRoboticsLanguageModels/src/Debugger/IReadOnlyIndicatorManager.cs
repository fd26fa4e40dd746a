using ActiproSoftware.Windows.Controls.SyntaxEditor.Indicators;

namespace Zenrolia.Robotics.Language.Models.Debugger
{
    /// <summary>
    /// The document's read-only indicators: the ranges that cannot be edited while debugging.
    /// </summary>
    public interface IReadOnlyIndicatorManager : ITextRangeIndicatorManager<ReadOnlyIndicatorTagger, ReadOnlyIndicatorTag>
    {
    }
}
