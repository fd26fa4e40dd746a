// Part of the working replacement of the editor library (parser framework), written from 002's calls.
using System.Collections.Generic;

namespace ActiproSoftware.Text.Parsing.LLParser
{
    /// <summary>A node made by one element of a matched grammar term (a token's node, a sub-rule's node, a repetition's node).</summary>
    public interface IAstNodeMatch
    {
        IAstNode Node { get; }
    }

    /// <summary>The nodes the elements of a matched term made, in order.</summary>
    public interface IAstNodeMatchCollection : IEnumerable<IAstNodeMatch>
    {
        int Count { get; }

        IAstNodeMatch this[int index] { get; }
    }
}
