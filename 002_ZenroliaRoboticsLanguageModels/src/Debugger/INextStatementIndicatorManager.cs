using ActiproSoftware.Windows.Controls.SyntaxEditor.Indicators;

namespace Zenrolia.Robotics.Language.Models.Debugger
{
    /// <summary>
    /// The document's next statement indicator: the statement the debugger runs next.
    /// </summary>
    public interface INextStatementIndicatorManager : ISingleTextRangeIndicatorManager<NextStatementIndicatorTagger, NextStatementIndicatorTag>
    {
    }
}
