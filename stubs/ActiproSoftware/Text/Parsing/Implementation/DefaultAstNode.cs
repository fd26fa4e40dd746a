// Part of the working replacement of the editor library (parser framework), written from 002's calls.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ActiproSoftware.Text.Parsing.Implementation
{
    /// <summary>An AST node that holds a value and a list of children; a parser makes one for a token or a group of nodes.</summary>
    public class DefaultAstNode : AstNodeBase
    {
        private readonly ChildCollection m_children;

        public DefaultAstNode()
        {
            m_children = new ChildCollection(this);
        }

        public DefaultAstNode(string value) : this()
        {
            Value = value;
        }

        /// <summary>The node's children; adding a node makes this node its parent.</summary>
        public override IList<IAstNode> Children => m_children;

        public override bool HasChildren => m_children.Count > 0;

        protected override IEnumerable<IAstNode> GetChildrenEnumerator() => m_children;

        private sealed class ChildCollection : Collection<IAstNode>
        {
            private readonly DefaultAstNode m_owner;

            public ChildCollection(DefaultAstNode owner)
            {
                m_owner = owner;
            }

            protected override void InsertItem(int index, IAstNode item)
            {
                base.InsertItem(index, item);
                m_owner.Adopt(item);
            }

            protected override void SetItem(int index, IAstNode item)
            {
                base.SetItem(index, item);
                m_owner.Adopt(item);
            }
        }
    }
}
