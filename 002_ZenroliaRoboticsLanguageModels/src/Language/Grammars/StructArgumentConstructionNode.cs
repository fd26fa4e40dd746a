/*
 * Builds a StructLiteral from a parenthesised, comma-separated argument list that spans from the
 * first match to the last. Missing arguments become EmptyLiteral entries, so the literal always
 * has one slot per comma plus one. For example, `(,x,)` yields [Empty, x, Empty], and `(x,,y)`
 * yields [x, Empty, y].
 */
using System.Linq;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Text.Parsing.Implementation;
using ActiproSoftware.Text.Parsing.LLParser;
using ActiproSoftware.Text.Parsing.LLParser.Implementation;
using ActiproSoftware.Windows.Extensions;
using JetBrains.Annotations;

namespace Zenrolia.Robotics.Language.Models.Language.Grammars
{
    /// <summary>
    /// StructArgument
    /// </summary>
    /// <seealso cref="ParentTreeConstructionNodeBase" />
    [UsedImplicitly]
    internal sealed class StructArgumentConstructionNode : ParentTreeConstructionNodeBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StructArgumentConstructionNode"/> class.
        /// </summary>
        /// <param name="childrenNode">The children node.</param>
        public StructArgumentConstructionNode(params ITreeConstructionNode[] childrenNode) : base(childrenNode)
        {
        }

        /// <summary>
        /// Creates a node based on the specified matches.
        /// </summary>
        /// <param name="matches">The matches.</param>
        /// <returns>The created <see cref="IAstNode"/>.</returns>
        public override IAstNode CreateNode(IAstNodeMatchCollection matches)
        {
            // This is the opening parenthesis match; its end seeds the position of a leading empty
            // slot.
            var lNode = matches.First().Node;
            var lStructLiteral = new StructLiteral
            {
                StartOffset = lNode.StartOffset,
                EndOffset = matches.Last().Node.EndOffset
            };
            //* skip LeftParenthesisToken
            if (!matches[1].Node.HasChildren)
                return lStructLiteral;

            // A fake comma at the parenthesis end stands for the opening delimiter, so a leading
            // comma or an empty first slot still produces an EmptyLiteral.
            IAstNode lLastComma = new DefaultAstNode
            {
                StartOffset = lNode.EndOffset,
                EndOffset = lNode.EndOffset
            };
            foreach (var l_child in matches[1].Node.Children)
            {
                if (l_child is Expression lValExpression)
                {
                    lStructLiteral.Expressions.Add(lValExpression);
                    // Clearing the marker records that the current slot is filled, so the next
                    // comma opens a new slot without adding an empty one.
                    lLastComma = null;
                    continue;
                }

                if (lLastComma != null)
                {
                    // The previous node was also a separator, so the slot between them is empty;
                    // the EmptyLiteral sits at the end of that earlier separator.
                    lStructLiteral.Expressions.Add(CreateEmptyExpression(lLastComma));
                    lLastComma = l_child;
                    continue;
                }

                lLastComma = l_child;
            }

            // A trailing separator leaves the last slot empty.
            if (lLastComma != null)
            {
                lStructLiteral.Expressions.Add(CreateEmptyExpression(lLastComma));
            }

            return lStructLiteral;
        }

        private static Expression CreateEmptyExpression(IAstNode lastComma)
        {
            return new EmptyLiteral
            {
                StartOffset = lastComma.EndOffset,
                EndOffset = lastComma.EndOffset
            };
        }
    }
}
