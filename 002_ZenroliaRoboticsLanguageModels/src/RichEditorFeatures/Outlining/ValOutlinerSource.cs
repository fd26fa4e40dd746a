/*
 * Turns the parse tree into outlining ranges. A ValOutlinerVisitor walks the AST collecting nodes,
 * and each is registered as a range with the base outlining source.
 */
using ActiproSoftware.Text;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Text.Parsing.LLParser;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Outlining.Implementation;
using Zenrolia.Robotics.Language.Models.Language.Grammars;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Outlining
{
    internal sealed class ValOutlinerSource : RangeOutliningSourceBase
    {
        public ValOutlinerSource(ITextSnapshot snapshot)
            : base(snapshot) { }

        public void AddNodesFromParseData(ILLParseData parseData)
        {
            // The reader covers the parsed snapshot, matching the AST's offsets. The visitor moves
            // it while searching for else keywords.
            var outlinerVisitor = new ValOutlinerVisitor(parseData.Snapshot.GetReader(0));
            // If the root is not an IValAstNode, no regions are added.
            var node = parseData.Ast as IValAstNode;
            node?.Accept(outlinerVisitor);
         
            foreach (var x in outlinerVisitor.OutlineNodes)
            {
                var textRange = new TextRange(x.StartOffset, x.EndOffset);
                AddNode(textRange, x.OutliningNodeDefinition);
            }
        }
    }
}
