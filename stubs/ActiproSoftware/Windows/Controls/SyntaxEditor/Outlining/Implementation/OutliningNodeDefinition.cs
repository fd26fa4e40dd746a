// Plain stand-in for the editor library's UI part (outlining), written from 002's calls.
namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Outlining.Implementation
{
    /// <summary>An outlining node kind that shows "..." when collapsed.</summary>
    public class OutliningNodeDefinition : IOutliningNodeDefinition
    {
        public OutliningNodeDefinition(string key)
        {
            Key = key;
        }

        /// <inheritdoc />
        public string Key { get; }

        /// <inheritdoc />
        public virtual object GetCollapsedContent(IOutliningNode node)
        {
            return "...";
        }
    }
}
