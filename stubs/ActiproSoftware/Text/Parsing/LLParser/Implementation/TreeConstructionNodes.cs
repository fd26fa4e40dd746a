// Part of the working replacement of the editor library (parser framework), written from 002's calls.
using System.Collections.Generic;
using System.Linq;
using ActiproSoftware.Text.Parsing.Implementation;

namespace ActiproSoftware.Text.Parsing.LLParser.Implementation
{
    /// <summary>Makes the node bound to a label (the first, if several were).</summary>
    internal sealed class AstFromNode : TreeConstructionNodeBase
    {
        private readonly string m_label;

        public AstFromNode(string label)
        {
            m_label = label;
        }

        internal override void Build(ConstructionScope scope, List<IAstNode> output) => output.Add(scope.LookupFirst(m_label));
    }

    /// <summary>Makes the children of the node(s) bound to a label.</summary>
    internal sealed class AstChildrenFromNode : TreeConstructionNodeBase
    {
        private readonly string m_label;

        public AstChildrenFromNode(string label)
        {
            m_label = label;
        }

        internal override void Build(ConstructionScope scope, List<IAstNode> output)
        {
            foreach (IAstNode node in scope.Lookup(m_label))
            {
                output.AddRange(node.Children);
            }
        }
    }

    /// <summary>Makes a <see cref="DefaultAstNode"/> with a value and, as children, the nodes its child construction nodes make.</summary>
    internal sealed class AstValueNode : TreeConstructionNodeBase
    {
        private readonly string m_value;
        private readonly ITreeConstructionNode[] m_childNodes;

        public AstValueNode(string value, ITreeConstructionNode[] childNodes)
        {
            m_value = value;
            m_childNodes = childNodes ?? new ITreeConstructionNode[0];
        }

        internal override void Build(ConstructionScope scope, List<IAstNode> output)
        {
            var node = new DefaultAstNode(m_value) { StartOffset = scope.StartOffset, EndOffset = scope.EndOffset };
            foreach (IAstNode child in m_childNodes.SelectMany(childNode => Evaluate(childNode, scope)).ToList())
            {
                node.Children.Add(child);
            }

            output.Add(node);
        }
    }

    /// <summary>Makes a node holding only the value of the node another construction node makes.</summary>
    internal sealed class AstValueOfNode : TreeConstructionNodeBase
    {
        private readonly ITreeConstructionNode m_node;

        public AstValueOfNode(ITreeConstructionNode node)
        {
            m_node = node;
        }

        internal override void Build(ConstructionScope scope, List<IAstNode> output)
        {
            IAstNode source = Evaluate(m_node, scope).FirstOrDefault();
            if (source != null)
            {
                output.Add(new DefaultAstNode(source.Value) { StartOffset = source.StartOffset, EndOffset = source.EndOffset });
            }
        }
    }
}
