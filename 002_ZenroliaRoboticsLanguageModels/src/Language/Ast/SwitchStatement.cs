// A node of the VAL syntax tree, built by the grammar (ValGrammar) through the parser's tree construction.
using System.Collections.Generic;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Text.Parsing.Implementation;
using Zenrolia.Robotics.Language.Models.Language.Grammars;

namespace Zenrolia.Robotics.Language.Models.Language
{
    /// <summary>A <c>switch</c> statement: its case sections, default section and comments.</summary>
    public partial class SwitchStatement : Statement
    {
        public SwitchStatement()
        {
            SwitchSections = new List<Statement>();
        }

        public Expression SwitchExpression { get; set; }

        public IList<Statement> SwitchSections { get; }

        /// <inheritdoc />
        protected override IEnumerable<IAstNode> GetChildrenEnumerator()
        {
            yield return SwitchExpression;
            foreach (var child in SwitchSections)
                yield return child;
        }

        public override void Accept(ValSyntaxVisitor visitor) => visitor.Visit(this);

        public override T Accept<T>(ValSyntaxVisitor<T> visitor) => visitor.Visit(this);
    }
}
