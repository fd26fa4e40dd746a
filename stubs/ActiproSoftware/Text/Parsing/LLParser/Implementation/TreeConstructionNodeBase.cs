// Part of the working replacement of the editor library (parser framework), written from 002's calls.
using System.Collections.Generic;

namespace ActiproSoftware.Text.Parsing.LLParser.Implementation
{
    /// <summary>The base of the tree construction nodes this parser framework evaluates.</summary>
    public abstract class TreeConstructionNodeBase : ITreeConstructionNode
    {
        internal TreeConstructionNodeBase()
        {
        }

        /// <summary>Adds the node(s) this construction node makes in <paramref name="scope"/> to <paramref name="output"/>.</summary>
        internal abstract void Build(ConstructionScope scope, List<IAstNode> output);

        /// <summary>The node(s) <paramref name="node"/> makes in <paramref name="scope"/> (none for null).</summary>
        internal static List<IAstNode> Evaluate(ITreeConstructionNode node, ConstructionScope scope)
        {
            var output = new List<IAstNode>();
            (node as TreeConstructionNodeBase)?.Build(scope, output);
            output.RemoveAll(item => item == null);
            return output;
        }
    }
}
