// A node of the VAL syntax tree, built by the grammar (ValGrammar) through the parser's tree construction.
using System.Collections.Generic;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Text.Parsing.Implementation;
using Zenrolia.Robotics.Language.Models.Language.Grammars;

namespace Zenrolia.Robotics.Language.Models.Language
{
    /// <summary>A <c>call</c> statement: the invoked program.</summary>
    public partial class CallStatement : Statement
    {
        public ExpressionInvocation Program { get; set; }

        /// <inheritdoc />
        protected override IEnumerable<IAstNode> GetChildrenEnumerator()
        {
            yield return Program;
        }

        public override void Accept(ValSyntaxVisitor visitor) => visitor.Visit(this);

        public override T Accept<T>(ValSyntaxVisitor<T> visitor) => visitor.Visit(this);
    }
}
