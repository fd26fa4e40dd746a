// A node of the VAL syntax tree, built by the grammar (ValGrammar) through the parser's tree construction.
using System.Collections.Generic;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Text.Parsing.Implementation;
using Zenrolia.Robotics.Language.Models.Language.Grammars;

namespace Zenrolia.Robotics.Language.Models.Language
{
    /// <summary>An <c>if</c> statement with its <c>elseIf</c> sections and its <c>else</c> statements.</summary>
    public partial class IfStatement : Statement
    {
        /// <summary>
        /// The constructor starts all three lists empty, so the Has properties and the child
        /// enumeration never meet a null list; ConditionExpression stays null until the tree
        /// construction sets it.
        /// </summary>
        public IfStatement()
        {
            TrueStatements = new List<Statement>();
            ElseIfSections = new List<ElseIfSection>();
            FalseStatements = new List<Statement>();
        }

        public Expression ConditionExpression { get; set; }

        public IList<Statement> TrueStatements { get; }

        public bool HasTrueStatements => TrueStatements.Count > 0;

        public IList<ElseIfSection> ElseIfSections { get; }

        public bool HasElseIfSections => ElseIfSections.Count > 0;

        public IList<Statement> FalseStatements { get; }

        /// <summary>
        /// False for an if without else, since FalseStatements then stays empty; adding statements
        /// to the list makes it true with no other change.
        /// </summary>
        public bool HasFalseStatements => FalseStatements.Count > 0;

        /// <inheritdoc />
        protected override IEnumerable<IAstNode> GetChildrenEnumerator()
        {
            // Children come in source order: condition, then statements, each elseIf section
            // (which yields its own condition and statements), then else statements; a null
            // condition is yielded as it is.
            yield return ConditionExpression;
            foreach (var child in TrueStatements)
                yield return child;
            foreach (var child in ElseIfSections)
                yield return child;
            foreach (var child in FalseStatements)
                yield return child;
        }

        /// <summary>
        /// Passes this node to the visitor's Visit overload for IfStatement.
        /// </summary>
        public override void Accept(ValSyntaxVisitor visitor) => visitor.Visit(this);

        public override T Accept<T>(ValSyntaxVisitor<T> visitor) => visitor.Visit(this);
    }
}
