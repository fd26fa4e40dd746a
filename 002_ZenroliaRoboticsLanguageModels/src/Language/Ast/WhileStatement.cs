// A node of the VAL syntax tree, built by the grammar (ValGrammar) through the parser's tree construction.
using System.Collections.Generic;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Text.Parsing.Implementation;
using Zenrolia.Robotics.Language.Models.Language.Grammars;

namespace Zenrolia.Robotics.Language.Models.Language
{
    /// <summary>A <c>while</c> statement.</summary>
    public partial class WhileStatement : Statement
    {
        public WhileStatement()
        {
            Statements = new List<Statement>();
        }

        public Expression ConditionExpression { get; set; }

        public IList<Statement> Statements { get; }

        /// <inheritdoc />
        protected override IEnumerable<IAstNode> GetChildrenEnumerator()
        {
            yield return ConditionExpression;
            foreach (var child in Statements)
                yield return child;
        }

        public override void Accept(ValSyntaxVisitor visitor) => visitor.Visit(this);

        public override T Accept<T>(ValSyntaxVisitor<T> visitor) => visitor.Visit(this);
    }
}
