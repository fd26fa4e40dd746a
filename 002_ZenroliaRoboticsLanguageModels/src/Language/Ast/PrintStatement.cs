// A node of the VAL syntax tree, built by the grammar (ValGrammar) through the parser's tree construction.
using System.Collections.Generic;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Text.Parsing.Implementation;
using Zenrolia.Robotics.Language.Models.Language.Grammars;

namespace Zenrolia.Robotics.Language.Models.Language
{
    /// <summary>A <c>? expression</c> statement.</summary>
    public partial class PrintStatement : Statement
    {
        public Expression Expression { get; set; }

        /// <inheritdoc />
        protected override IEnumerable<IAstNode> GetChildrenEnumerator()
        {
            yield return Expression;
        }

        public override void Accept(ValSyntaxVisitor visitor) => visitor.Visit(this);

        public override T Accept<T>(ValSyntaxVisitor<T> visitor) => visitor.Visit(this);
    }
}
