// A node of the VAL syntax tree, built by the grammar (ValGrammar) through the parser's tree construction.
using System.Collections.Generic;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Text.Parsing.Implementation;
using Zenrolia.Robotics.Language.Models.Language.Grammars;

namespace Zenrolia.Robotics.Language.Models.Language
{
    /// <summary>A <c>taskCreateSync name, period, overrun, program(...)</c> statement.</summary>
    public partial class TaskCreateSyncStatement : Statement
    {
        public Expression Name { get; set; }

        public Expression Period { get; set; }

        public Expression Overrun { get; set; }

        public ExpressionInvocation Program { get; set; }

        /// <inheritdoc />
        protected override IEnumerable<IAstNode> GetChildrenEnumerator()
        {
            yield return Name;
            yield return Period;
            yield return Overrun;
            yield return Program;
        }

        public override void Accept(ValSyntaxVisitor visitor) => visitor.Visit(this);

        public override T Accept<T>(ValSyntaxVisitor<T> visitor) => visitor.Visit(this);
    }
}
