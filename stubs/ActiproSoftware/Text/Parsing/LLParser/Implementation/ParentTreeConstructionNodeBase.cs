// Part of the working replacement of the editor library (parser framework), written from 002's calls.
using System.Collections.Generic;
using System.Linq;

namespace ActiproSoftware.Text.Parsing.LLParser.Implementation
{
    /// <summary>
    /// The base of a tree construction node written in code: <see cref="CreateNode"/> gets the nodes that the
    /// elements of the matched term made, in order (a token's node, a rule's node, one node per repetition whose
    /// children are the rounds' nodes), and returns the node to make.
    /// </summary>
    public abstract class ParentTreeConstructionNodeBase : TreeConstructionNodeBase
    {
        protected ParentTreeConstructionNodeBase(params ITreeConstructionNode[] childNodes)
        {
            ChildNodes = (childNodes ?? new ITreeConstructionNode[0]).ToList().AsReadOnly();
        }

        /// <summary>The construction nodes given to the constructor.</summary>
        protected IList<ITreeConstructionNode> ChildNodes { get; }

        public abstract IAstNode CreateNode(IAstNodeMatchCollection matches);

        internal override void Build(ConstructionScope scope, List<IAstNode> output)
        {
            output.Add(CreateNode(new AstNodeMatchCollection(scope.Matches)));
        }

        private sealed class AstNodeMatchCollection : IAstNodeMatchCollection
        {
            private readonly List<IAstNodeMatch> m_matches;

            public AstNodeMatchCollection(IEnumerable<IAstNode> nodes)
            {
                m_matches = nodes.Select(node => (IAstNodeMatch)new AstNodeMatch(node)).ToList();
            }

            public int Count => m_matches.Count;

            public IAstNodeMatch this[int index] => m_matches[index];

            public IEnumerator<IAstNodeMatch> GetEnumerator() => m_matches.GetEnumerator();

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
        }

        private sealed class AstNodeMatch : IAstNodeMatch
        {
            public AstNodeMatch(IAstNode node)
            {
                Node = node;
            }

            public IAstNode Node { get; }
        }
    }
}
