// A node of the VAL syntax tree, built by the grammar (ValGrammar) through the parser's tree construction.
using System.Collections.Generic;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Text.Parsing.Implementation;
using Zenrolia.Robotics.Language.Models.Language.Grammars;

namespace Zenrolia.Robotics.Language.Models.Language
{
    /// <summary>An expression.</summary>
    public abstract partial class Expression : AstNodeBase, IValAstNode
    {
        public abstract void Accept(ValSyntaxVisitor visitor);

        public abstract T Accept<T>(ValSyntaxVisitor<T> visitor);
    }
}
