/*
 * Supplies editor outlining for this language and is re-run whenever parse data changes: it
 * collects region ranges from the AST of the parsed snapshot and then translates them to the
 * requested snapshot.
 */
using ActiproSoftware.Text;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Text.Parsing.LLParser;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Outlining;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Outlining
{
    internal sealed class ValOutliner : IOutliner
    {
        public AutomaticOutliningUpdateTrigger UpdateTrigger => AutomaticOutliningUpdateTrigger.ParseDataChanged;

        public IOutliningSource GetOutliningSource(ITextSnapshot snapshot)
        {
            var parseData = (snapshot?.Document as ICodeDocument)?.ParseData as ILLParseData;
            if (parseData == null)
            {
                return null;
            }

            // Nodes are added against the parsed snapshot first, because AST offsets belong to it.
            // Translation has to come after.
            var outlinerSource = new ValOutlinerSource(parseData.Snapshot);
            outlinerSource.AddNodesFromParseData(parseData);
            outlinerSource.TranslateTo(snapshot);

            return outlinerSource;
        }
    }
}
