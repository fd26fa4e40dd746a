// Part of the working replacement of the editor library (parser framework), written from 002's calls.
using ActiproSoftware.Text.Parsing.Implementation;

namespace ActiproSoftware.Text.Parsing.LLParser.Implementation
{
    /// <summary>
    /// An LL grammar: its <see cref="Root"/> rule, and the tree construction nodes its productions use to say
    /// which AST nodes a match makes.
    /// </summary>
    public class Grammar
    {
        public Grammar(string key)
        {
            Key = key;
        }

        public string Key { get; }

        /// <summary>The rule a parse matches the whole text with.</summary>
        public NonTerminal Root { get; set; }

        /// <summary>Makes a <typeparamref name="T"/>, its properties set by the calls on the returned node.</summary>
        public static ITypedTreeConstructionNode<T> Ast<T>() where T : IAstNode, new() => new TypedTreeConstructionNode<T>(null);

        /// <summary>Makes a <see cref="DefaultAstNode"/> with <paramref name="value"/> and the nodes <paramref name="childNodes"/> make as its children.</summary>
        public static ITreeConstructionNode Ast(string value, params ITreeConstructionNode[] childNodes) => new AstValueNode(value, childNodes);

        /// <summary>Makes the node the term labelled <paramref name="label"/> made (a repetition's node has the rounds' nodes as children).</summary>
        public static ITreeConstructionNode AstFrom(string label) => new AstFromNode(label);

        /// <summary>Makes the children of the node the term labelled <paramref name="label"/> made.</summary>
        public static ITreeConstructionNode AstChildrenFrom(string label) => new AstChildrenFromNode(label);

        /// <summary>
        /// Makes a <typeparamref name="T"/> only if every one of <paramref name="childNodes"/> makes a node (so an
        /// optional part matched); else passes on the first node they make.
        /// </summary>
        public static ITypedTreeConstructionNode<T> AstConditional<T>(params ITreeConstructionNode[] childNodes) where T : IAstNode, new()
            => new TypedTreeConstructionNode<T>(childNodes ?? new ITreeConstructionNode[0]);

        /// <summary>Makes a node holding only the value of the node <paramref name="node"/> makes (for text or enum properties).</summary>
        public static ITreeConstructionNode AstValueOf(ITreeConstructionNode node) => new AstValueOfNode(node);

        public override string ToString() => Key;
    }
}
