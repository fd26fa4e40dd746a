// Part of the working replacement of the editor library (parser framework), written from 002's calls.
using System.Collections.Generic;

namespace ActiproSoftware.Text.Parsing
{
    /// <summary>
    /// A node of an abstract syntax tree: its parent, its children, its value and the offsets it spans
    /// (<see cref="AstNodeExtensions.FindDescendantNode"/> finds a node by offset).
    /// </summary>
    public interface IAstNode
    {
        IAstNode Parent { get; }

        IList<IAstNode> Children { get; }

        bool HasChildren { get; }

        int? StartOffset { get; set; }

        /// <summary>The offset after the node's last character.</summary>
        int? EndOffset { get; set; }

        string Value { get; }
    }
}
