// A node of the VAL syntax tree, built by the grammar (ValGrammar) through the parser's tree construction.
using System.Collections.Generic;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Text.Parsing.Implementation;
using Zenrolia.Robotics.Language.Models.Language.Grammars;

namespace Zenrolia.Robotics.Language.Models.Language
{
    /// <summary>A statement of a routine body.</summary>
    public abstract partial class Statement : AstNodeBase, IValAstNode
    {
        public abstract void Accept(ValSyntaxVisitor visitor);

        public abstract T Accept<T>(ValSyntaxVisitor<T> visitor);
    }
}
