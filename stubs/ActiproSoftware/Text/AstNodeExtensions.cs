// Part of the working replacement of the editor library (parser framework), written from 002's calls.
using System.Linq;
using ActiproSoftware.Text.Parsing;

namespace ActiproSoftware.Text
{
    /// <summary>Finds the nodes of a syntax tree by offset.</summary>
    public static class AstNodeExtensions
    {
        /// <summary>
        /// The deepest node of the subtree of <paramref name="node"/> whose span holds <paramref name="offset"/> (a
        /// span's end excluded: the character at a node's end offset belongs to what follows it, as the editor features
        /// read the node before the caret), following the first child that holds it; null if none does.
        /// </summary>
        public static IAstNode FindDescendantNode(this IAstNode node, int offset)
        {
            IAstNode child = node.Children.FirstOrDefault(candidate => candidate != null && Contains(candidate, offset));
            if (Contains(node, offset))
            {
                return child != null ? child.FindDescendantNode(offset) : node;
            }

            return child?.FindDescendantNode(offset);
        }

        internal static bool Contains(IAstNode node, int offset)
            => node.StartOffset.HasValue && node.EndOffset.HasValue && offset >= node.StartOffset.Value && offset < node.EndOffset.Value;
    }
}
