using System.Collections.Generic;
using System.Linq;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Windows.Extensions;
using JetBrains.Annotations;
using Zenrolia.Robotics.Language.Models.ContentProvider;
using Zenrolia.Robotics.Language.Models.Language.Extended;
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.Language.Grammars
{
    public static class ValAstNodeExtension
    {
        /// <summary>
        /// Gets the parent.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns>The parent</returns>
        public static IValAstNode GetParent(this IValAstNode node)
        {
            return (node as IAstNode)?.Parent as IValAstNode;
        }

        private static IEnumerable<IAstNode> GetParents(this IAstNode node)
        {
            if (node == null)
                yield break;

            var lParent = node.Parent;

            while (lParent != null)
            {
                yield return lParent;
                lParent = lParent.Parent;
            }
        }

        /// <summary>
        /// Gets the parent and the specified type.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns></returns>
        [CanBeNull]
        public static T GetParent<T>(this IAstNode node) where T : IAstNode
        {
            return node.GetParents().OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Gets the self and parent.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns></returns>
        [CanBeNull]
        public static T GetSelfAndParent<T>(this IAstNode node) where T : class, IAstNode
        {
            return node as T ?? node.GetParents().OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Gets the children.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns></returns>
        public static IEnumerable<IValAstNode> GetChildren(this IValAstNode node)
        {
            return (node as IAstNode)?.Children.Cast<IValAstNode>() ?? System.Array.Empty<IValAstNode>();
        }

        /// <summary>
        /// Finds the node, which's span contains the specified offset and has no child spanning the same offset
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="offset">The offset.</param>
        /// <returns>Leaf node or the current node if offset span is outside children offset spans.</returns>
        public static IValAstNode FindDescendantNode(this IValAstNode node, int offset)
        {
            var lMatchingDescendantsNode = node.GetChildren().Where(l_n => l_n.Contains(offset)).FirstOrDefault();

            if (node.Contains(offset))
                return lMatchingDescendantsNode != null ? lMatchingDescendantsNode.FindDescendantNode(offset) : node;

            return lMatchingDescendantsNode;
        }

        /// <summary>
        /// Determines whether the specified node contains the offset.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="offset">The specified offset.</param>
        /// <returns>
        ///   <c>true</c> if the specified node contains the offset; otherwise, <c>false</c>.
        /// </returns>
        private static bool Contains(this IValAstNode node, int offset)
        {
            var lNodeStartOffset = node.StartOffset;
            var lNodeEndOffset = node.EndOffset;

            return lNodeEndOffset != null && lNodeStartOffset != null && (offset >= lNodeStartOffset && offset <= lNodeEndOffset);
        }

        /// <summary>
        /// Determines whether this [the specified node is or is inside spacified node].
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns>
        ///   <c>true</c> if [is or is inside spacified node] [the specified node]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsOrIsInside<T>(this IValAstNode node) where T: IAstNode
        {
            return node is T || ((IAstNode) node).GetParent<T>() != null;
        }

        /// <summary>
        /// Tries the get symbol.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="programContext">The program context</param>
        /// <returns> </returns>
        public static ISymbol TryGetSymbol(this IValAstNode node, IProgramContext programContext)
        {
            ISymbol lSymbol = null;
            if (node is ISymbolProvider lSymbolProvider)
            {
                lSymbol = lSymbolProvider.GetSymbol(programContext);
            }
            return lSymbol;
        }

        /// <summary>
        /// Determines whether the specified node is in an instruction statement.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns></returns>
        public static bool IsInAnInstructionStatement([NotNull] this ExpressionInvocation node)
        {
            IAstNode lExpression = node;
            var lStatement = lExpression.GetParent<Statement>();

            return (lStatement is CallStatement && lStatement.Children.IndexOf(lExpression) == 0) ||
                    (lStatement is TaskCreateStatement && lStatement.Children.IndexOf(lExpression) == 2) ||
                    (lStatement is TaskCreateSyncStatement && lStatement.Children.IndexOf(lExpression) == 3);
        }
    }
}
