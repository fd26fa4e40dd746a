/*
 * Immutable record of one region found by ValOutlinerVisitor: its start and end offsets in the
 * parsed snapshot, and the definition that supplies its collapsed text.
 */
using ActiproSoftware.Windows.Controls.SyntaxEditor.Outlining;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Outlining
{
    internal sealed class ValOutliningNode
    {
        public IOutliningNodeDefinition OutliningNodeDefinition { get; }
        public int StartOffset { get; }
        public int EndOffset { get; }

        public ValOutliningNode(int startOffset, int endOffset, IOutliningNodeDefinition outliningNodeDefinition)
        {
            StartOffset = startOffset;
            EndOffset = endOffset;
            OutliningNodeDefinition = outliningNodeDefinition;
        }
    }
}
