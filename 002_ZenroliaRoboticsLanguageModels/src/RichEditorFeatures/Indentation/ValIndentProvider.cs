/*
 * Computes smart indentation for the caret's line in the editor. It first formats the statement
 * around the offset, falling back to a range built from the offset alone when no parse tree, node
 * or statement span is available. It then translates the offset to the document's current snapshot
 * and hands that offset's line to SnapshotNextLineIndentProvider. Formatting must run before the
 * translation because formatting can change the text.
 */
using ActiproSoftware.Text;
using ActiproSoftware.Text.Parsing.LLParser;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using Zenrolia.Robotics.Language.Models.Language;
using Zenrolia.Robotics.Language.Models.Language.Grammars;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Indentation
{
    /// <summary>
    /// Compute the indenture for the caret focused line inside the syntaxEditor
    /// </summary>
    internal sealed class ValIndentProvider : IIndentProvider
    {
        public IndentMode Mode => IndentMode.Smart;
        
        /// <summary>
        /// leaving the role to [<see cref="IIndentProvider"/>
        /// </summary>
        public int GetIndentAmount(TextSnapshotOffset snapshotOffset, int currentIndent)
        {
            var tabSize = snapshotOffset.Snapshot.Document.TabSize;
            FormatLine(snapshotOffset);
            // Formatting produces a newer snapshot, so the offset is moved to it; otherwise the
            // line's indent would be read from the text before formatting.
            var previousSnapshotOffset = snapshotOffset.TranslateTo(snapshotOffset.Snapshot.Document.CurrentSnapshot);
            return GetIndentAmountOfThisLine(previousSnapshotOffset, tabSize);
        }

        private void FormatLine(TextSnapshotOffset snapshotOffset)
        {
            var formatter = ((ICodeDocument) snapshotOffset.Snapshot.Document).Language.GetService<ITextFormatter>();
            var range = GetRangeToFormat(snapshotOffset);
            formatter.Format(range);
        }

        private static TextSnapshotRange GetRangeToFormat(TextSnapshotOffset snapshotOffset)
        {
            var document = (ICodeDocument) snapshotOffset.Snapshot.Document;
            // Fallback range built from the offset alone, returned whenever no enclosing statement
            // can be located.
            var formatAllRange = new TextSnapshotRange(snapshotOffset);
            if (!(document.ParseData is ILLParseData parseData) || parseData.Ast == null)
            {
                return formatAllRange;
            }
            // Parse data can lag behind the document, so the offset is mapped into the parsed
            // snapshot; if that text was deleted there, no node lookup is attempted.
            var snapshotOffsetNow = snapshotOffset.TranslateTo(parseData.Snapshot);
            if (snapshotOffsetNow.IsDeleted)
                return formatAllRange;
            var node = parseData.Ast.FindDescendantNode(snapshotOffsetNow.Offset);
            if (node == null)
            {
                return formatAllRange;
            }

            // The node itself when it is a Statement, otherwise its nearest Statement ancestor, so
            // the whole statement is formatted.
            var nodeToAnalyze = (node as Statement) ?? node.GetParent<Statement>();
            if (nodeToAnalyze?.StartOffset == null
                || nodeToAnalyze?.EndOffset == null)
            {
                return formatAllRange;
            }
            return new TextSnapshotRange(parseData.Snapshot, nodeToAnalyze.StartOffset.Value, nodeToAnalyze.EndOffset.Value);
        }

        private int GetIndentAmountOfThisLine(TextSnapshotOffset snapshotOffset, int tabSize)
        {
            // The provider picks either this line's indent or that plus one tab size, e.g. 4
            // becomes 8 with tab size 4.
            var currentIndent = snapshotOffset.Line.IndentAmount;
            var snapshotNextLineIndentProvider =
                new SnapshotNextLineIndentProvider(snapshotOffset.Line, tabSize,
                    snapshotOffset);
            return snapshotNextLineIndentProvider.ReturnNextLineIndentation(currentIndent);
        }
    }
}
