/*
 * Outlining definition that takes its collapsed text from the code. It maps the region back to the
 * parsed snapshot, finds the AST node at the region's start and asks ValOutlinerDescriptionVisitor
 * for a header. Every missing piece along that path falls back to the base class's collapsed
 * content.
 */
using ActiproSoftware.Text;
using ActiproSoftware.Text.Parsing.LLParser;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Outlining;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Outlining.Implementation;
using Zenrolia.Robotics.Language.Models.Language.Grammars;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Outlining
{
    internal class ValOutliningNodeDefinition : OutliningNodeDefinition
    {
        public ValOutliningNodeDefinition(string key)
            : base(key) { }

        public override object GetCollapsedContent(IOutliningNode node)
        {
            if (!(node.SnapshotRange.Snapshot.Document is ICodeDocument document))
            {
                return base.GetCollapsedContent(node);
            }

            var llParseData = document.ParseData as ILLParseData;
            if (llParseData?.Ast == null)
            {
                return base.GetCollapsedContent(node);
            }

            // The region lives in the current snapshot, while AST offsets refer to the snapshot
            // that was parsed. If edits deleted the range, no lookup is possible.
            var snapshotRange = node.SnapshotRange.TranslateTo(llParseData.Snapshot, TextRangeTrackingModes.Default);
            if (snapshotRange.IsDeleted)
            {
                return base.GetCollapsedContent(node);
            }

            // The lookup uses the region's start offset. If the node found there is not a language
            // AST node, the default content is used.
            if (!(llParseData.Ast.FindDescendantNode(snapshotRange.StartOffset) is IValAstNode node2))
            {
                return base.GetCollapsedContent(node);
            }

            var visitor = new ValOutlinerDescriptionVisitor(node);
            return node2.Accept(visitor) ?? base.GetCollapsedContent(node);
        }
    }
}
