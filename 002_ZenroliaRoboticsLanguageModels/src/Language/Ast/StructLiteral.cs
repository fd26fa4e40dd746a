// A node of the VAL syntax tree, built by the grammar (ValGrammar) through the parser's tree construction.
using System.Collections.Generic;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Text.Parsing.Implementation;
using Zenrolia.Robotics.Language.Models.Language.Grammars;

namespace Zenrolia.Robotics.Language.Models.Language
{
    /// <summary>A structure value <c>{a, b, ...}</c>; a missing element is an <see cref="EmptyLiteral"/>.</summary>
    public partial class StructLiteral : Expression
    {
        public StructLiteral()
        {
            Expressions = new List<Expression>();
        }

        public IList<Expression> Expressions { get; }

        /// <inheritdoc />
        protected override IEnumerable<IAstNode> GetChildrenEnumerator()
        {
            foreach (var child in Expressions)
                yield return child;
        }

        public override void Accept(ValSyntaxVisitor visitor) => visitor.Visit(this);

        public override T Accept<T>(ValSyntaxVisitor<T> visitor) => visitor.Visit(this);
    }
}
