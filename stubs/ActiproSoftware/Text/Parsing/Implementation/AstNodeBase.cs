// Part of the working replacement of the editor library (parser framework), written from 002's calls.
using System.Collections.Generic;
using System.Linq;

namespace ActiproSoftware.Text.Parsing.Implementation
{
    /// <summary>
    /// The base of AST node classes. A derived class lists its child nodes (for example the nodes held in its
    /// properties, in declaration order) in <see cref="GetChildrenEnumerator"/>; <see cref="Children"/> is made from
    /// that list and claims each child as its own (sets its <see cref="Parent"/>).
    /// </summary>
    public abstract class AstNodeBase : IAstNode
    {
        public IAstNode Parent { get; protected internal set; }

        /// <summary>The node's children (a copy: changing it leaves the node as it is).</summary>
        public virtual IList<IAstNode> Children
        {
            get
            {
                var children = new List<IAstNode>();
                foreach (IAstNode child in GetChildrenEnumerator())
                {
                    if (child != null)
                    {
                        Adopt(child);
                        children.Add(child);
                    }
                }

                return children;
            }
        }

        public virtual bool HasChildren => GetChildrenEnumerator().Any(child => child != null);

        public int? StartOffset { get; set; }

        public int? EndOffset { get; set; }

        /// <summary>The text the node stands for, where it has one (a token's text, a grouping node's name).</summary>
        public virtual string Value { get; set; }

        /// <summary>Whether <paramref name="offset"/> lies in the node's span (its end included).</summary>
        public bool Contains(int offset) => AstNodeExtensions.Contains(this, offset);

        /// <summary>The node's child nodes in order; null entries are skipped.</summary>
        protected virtual IEnumerable<IAstNode> GetChildrenEnumerator() => Enumerable.Empty<IAstNode>();

        /// <summary>Makes this node the parent of <paramref name="child"/>.</summary>
        protected void Adopt(IAstNode child)
        {
            if (child is AstNodeBase node)
            {
                node.Parent = this;
            }
        }

        /// <summary>Makes every node of this subtree the parent of its children.</summary>
        internal void AdoptDescendants()
        {
            var pending = new Stack<AstNodeBase>();
            pending.Push(this);
            while (pending.Count > 0)
            {
                foreach (IAstNode child in pending.Pop().Children)
                {
                    if (child is AstNodeBase node)
                    {
                        pending.Push(node);
                    }
                }
            }
        }

        public override string ToString() => Value ?? GetType().Name;
    }
}
