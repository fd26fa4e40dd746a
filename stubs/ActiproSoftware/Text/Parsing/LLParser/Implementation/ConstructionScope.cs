// Part of the working replacement of the editor library (parser framework), written from 002's calls.
using System.Collections.Generic;
using System.Linq;

namespace ActiproSoftware.Text.Parsing.LLParser.Implementation
{
    /// <summary>
    /// The labels bound while a rule or a term with a tree construction node matched, the nodes its elements made
    /// (<see cref="Matches"/>), and the offsets it spans.
    /// </summary>
    internal sealed class ConstructionScope
    {
        private Dictionary<string, List<IAstNode>> m_labels;

        public List<IAstNode> Matches { get; set; }

        public int StartOffset { get; set; }

        public int EndOffset { get; set; }

        public void Bind(string label, IAstNode node)
        {
            if (m_labels == null)
            {
                m_labels = new Dictionary<string, List<IAstNode>>();
            }

            if (!m_labels.TryGetValue(label, out List<IAstNode> nodes))
            {
                m_labels[label] = nodes = new List<IAstNode>();
            }

            nodes.Add(node);
        }

        /// <summary>The nodes bound to <paramref name="label"/>, in the order they were made.</summary>
        public IReadOnlyList<IAstNode> Lookup(string label)
            => label != null && m_labels != null && m_labels.TryGetValue(label, out List<IAstNode> nodes) ? nodes : (IReadOnlyList<IAstNode>)new IAstNode[0];

        public IAstNode LookupFirst(string label) => Lookup(label).FirstOrDefault();
    }
}
