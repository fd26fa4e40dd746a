// A node of the VAL syntax tree, built by the grammar (ValGrammar) through the parser's tree construction.
using System.Collections.Generic;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Text.Parsing.Implementation;
using Zenrolia.Robotics.Language.Models.Language.Grammars;

namespace Zenrolia.Robotics.Language.Models.Language
{
    /// <summary>The root of a parsed program: the routine body with the comments around it.</summary>
    public partial class CompilationUnit : AstNodeBase, IValAstNode
    {
        public CompilationUnit()
        {
            Statements = new List<IValAstNode>();
        }

        public IList<IValAstNode> Statements { get; }

        /// <inheritdoc />
        protected override IEnumerable<IAstNode> GetChildrenEnumerator()
        {
            foreach (var child in Statements)
                yield return child;
        }

        public void Accept(ValSyntaxVisitor visitor) => visitor.Visit(this);

        public T Accept<T>(ValSyntaxVisitor<T> visitor) => visitor.Visit(this);
    }
}
