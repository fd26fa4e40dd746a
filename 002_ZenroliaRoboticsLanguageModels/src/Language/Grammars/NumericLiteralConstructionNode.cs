using System.Globalization;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Text.Parsing.LLParser;
using ActiproSoftware.Text.Parsing.LLParser.Implementation;
using JetBrains.Annotations;

namespace Zenrolia.Robotics.Language.Models.Language.Grammars
{
    /// <summary>
    /// NumericLiteral
    /// </summary>
    /// <seealso cref="ParentTreeConstructionNodeBase" />
    [UsedImplicitly]
    internal sealed class NumericLiteralConstructionNode : ParentTreeConstructionNodeBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NumericLiteralConstructionNode"/> class.
        /// </summary>
        /// <param name="childrenNode">The children node.</param>
        public NumericLiteralConstructionNode(params ITreeConstructionNode[] childrenNode) : base(childrenNode)
        {
        }

        /// <summary>
        /// Creates a node based on the specified matches.
        /// </summary>
        /// <param name="matches">The matches.</param>
        /// <returns>The created <see cref="IAstNode"/>.</returns>
        public override IAstNode CreateNode(IAstNodeMatchCollection matches)
        {
            var lNode = matches[0].Node;
            var lNumeric = double.TryParse(lNode.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var lParsedNumeric);
            return new NumericLiteral
            {
                Numeric = !lNumeric ? double.NaN : lParsedNumeric,
                StartOffset = lNode.StartOffset,
                EndOffset = lNode.EndOffset
            };
        }
    }
}
