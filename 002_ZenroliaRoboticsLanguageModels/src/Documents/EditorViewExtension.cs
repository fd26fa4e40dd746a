/*
 * Finds the syntax tree node at a caret or offset by combining two lookups. One reparses the
 * current line up to the offset as a standalone snippet; the other searches the document's last
 * parse result after mapping the offset onto the snapshot that was parsed. GetCurrentNode chooses
 * between the two results, and the view overload passes the view's current snapshot and caret
 * offset.
 */
using System;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Text.Parsing.LLParser;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using Zenrolia.Robotics.Language.Models.Language.Grammars;

namespace Zenrolia.Robotics.Language.Models.Documents
{
    /// <summary>
    /// Class statique qui fournit l'accès a méthodes qui étendent les fonctionnalités de l'éditeur
    /// </summary>
    public static class EditorViewExtension
    {
        /// <summary>
        /// Recherche le noeud Ast où le caret est placé
        /// </summary>
        /// <param name="view">La vue source</param>
        /// <returns>Le noeud où le caret se trouve</returns>
        public static IValAstNode GetCurrentNode(this IEditorView view)
        {
            // The caret offset belongs to the view's current snapshot, so both values are taken
            // from the same view.
            return GetCurrentNode(view.CurrentSnapshot, view.SyntaxEditor.Caret.Offset);
        }

        /// <summary>
        /// Recherche le noeud Ast à partir de la position
        /// </summary>
        /// <param name="snapshot">Photo de l'endroit où on cherche le noeud</param>
        /// <param name="offset">Offset de la position</param>
        /// <returns>Le noeud</returns>
        public static IValAstNode GetCurrentNode(ActiproSoftware.Text.ITextSnapshot snapshot, int offset)
        {
            IAstNode temporaryNode = snapshot.GetExpressionFromOffset(offset);
            IAstNode oldNode = snapshot.GetOldNode(offset);
            // If the snippet parse finds nothing, the node from the full parse is returned, and
            // that node may itself be null.
            if (temporaryNode == null)
            {
                return (IValAstNode)oldNode;
            }

            // When the snippet gives a node but the full parse has none at that spot, the result
            // is null rather than the snippet node.
            if (oldNode == null)
            {
                return null;
            }

            return (IValAstNode)temporaryNode;
        }

        private static IAstNode GetOldNode(this ActiproSoftware.Text.ITextSnapshot snapshot, int offset)
        {
            // Looks one character back, at the text just before the offset.
            ActiproSoftware.Text.TextSnapshotOffset snapshotOffset = new ActiproSoftware.Text.TextSnapshotOffset(snapshot, offset - 1);
            if (snapshotOffset.IsDeleted)
            {
                return null;
            }

            if (!(snapshot.Document is ICodeDocument document))
            {
                return null;
            }

            if (!(document.ParseData is ILLParseData parseData) || parseData.Ast == null)
            {
                return null;
            }

            // The AST was built from the snapshot stored in the parse data, which can be older
            // than this one, so the offset is mapped onto it before the search.
            ActiproSoftware.Text.TextSnapshotOffset translatedOffset = snapshotOffset.TranslateTo(parseData.Snapshot, default(TextOffsetTrackingMode));
            return parseData.Ast.FindDescendantNode((int)translatedOffset);
        }

        private static IAstNode GetExpressionFromOffset(this ActiproSoftware.Text.ITextSnapshot snapshot, int offset)
        {
            // Only the text from the start of the offset's line up to the offset is parsed; for a
            // line starting at 40 and an offset of 52, that is 12 characters.
            ITextSnapshotLine statementLine = snapshot.Lines[snapshot.OffsetToPosition(offset).Line];
            string statementCode = snapshot.GetSubstring(statementLine.StartOffset, offset - statementLine.StartOffset);

            var parseCode = new System.Text.StringBuilder();
            // Wraps the fragment in begin and end lines so the document's language parses it as a
            // block.
            parseCode.AppendLine("begin").AppendLine(statementCode).AppendLine("end");
            ILLParseData parseflash = (ILLParseData)((IEditorDocument)snapshot.Document).Language.Parse(parseCode.ToString());
            if (!parseflash.Ast.HasChildren)
            {
                return null;
            }

            // The first child of the snippet's AST is taken as the block, and it needs at least
            // two children before its second child is read.
            IAstNode block = parseflash.Ast.Children[0];

            if (block == null || block.Children.Count < 2)
            {
                return null;
            }

            IAstNode statementList = block.Children[1];
            // The search runs two positions before the start of that second child.
            return block.FindDescendantNode(statementList.StartOffset.Value - 2);
        }
    }
}
