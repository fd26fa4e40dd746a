/*
 * Builds a left-to-right chain of member and element accesses from a primary expression and its
 * suffixes. The first match holds the primary expression, and each later match holds suffix nodes.
 * Each suffix wraps the expression built so far, so `a.b[c]` becomes an ElementAccess whose Target
 * is a MemberAccess on `a`. Each wrapper starts where the primary starts and ends where its own
 * suffix ends.
 */
using System.Collections.Generic;
using System.Linq;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Text.Parsing.LLParser;
using ActiproSoftware.Text.Parsing.LLParser.Implementation;
using ActiproSoftware.Windows.Extensions;
using JetBrains.Annotations;
using Zenrolia.Robotics.Language.Exceptions;

namespace Zenrolia.Robotics.Language.Models.Language.Grammars
{
    /// <summary>
    /// PrefixAndSuffix
    /// </summary>
    /// <seealso cref="ParentTreeConstructionNodeBase" />
    [UsedImplicitly]
    internal sealed class PrefixAndSuffixConstructionNode : ParentTreeConstructionNodeBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PrefixAndSuffixConstructionNode"/> class.
        /// </summary>
        /// <param name="childrenNode">The children node.</param>
        public PrefixAndSuffixConstructionNode(params ITreeConstructionNode[] childrenNode) : base(childrenNode)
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
            lNode = CreateNode(lNode as Expression, matches);
            return lNode;
        }

        private IAstNode CreateNode(Expression previousNode, IEnumerable<IAstNodeMatch> matchingNodes)
        {
            // The first match is the primary expression, already passed in as previousNode, so
            // only the later matches carry suffixes.
            foreach (var child in matchingNodes.Skip(1))
            {
                foreach (var l_child in child.Node.Children)
                {
                    // A suffix child is recognised by its Value text; any other value aborts
                    // construction with IllegalGrammarException rather than being skipped.
                    switch (l_child.Value)
                    {
                        case "MemberAccessSuffix":
                            previousNode = CreateMemberAccess(previousNode, l_child);
                            break;
                        case "ElementAccessSuffix":
                            previousNode = CreateElementAccess(previousNode, l_child);
                            break;
                        default:
                            throw new IllegalGrammarException("Illegal grammar primary expression node");
                    }
                }
            }
            // When there are no suffixes, the primary expression comes back unchanged.
            return previousNode;
        }

        private Expression CreateMemberAccess(Expression previousNode, IAstNode memberAccessSuffix)
        {
            // Member is the Value of the suffix's first child, or null when the suffix has no
            // children.
            return new MemberAccess()
            {
                StartOffset = previousNode.StartOffset,
                Target = previousNode,
                Member = memberAccessSuffix.Children.FirstOrDefault()?.Value, //Identifier
                EndOffset = memberAccessSuffix.EndOffset
            };
        }

        private Expression CreateElementAccess(Expression previousNode, IAstNode elementAccessSuffix)
        {
            var elementAccess = new ElementAccess
            {
                StartOffset = previousNode.StartOffset,
                Target = previousNode,
                EndOffset = elementAccessSuffix.EndOffset,
            };

            // Every child of the suffix becomes an index argument, in order. A child that is not
            // an Expression makes Cast throw InvalidCastException.
            elementAccess.Arguments.AddRange(elementAccessSuffix.Children.Cast<Expression>());

            return elementAccess;
        }
    }
}
