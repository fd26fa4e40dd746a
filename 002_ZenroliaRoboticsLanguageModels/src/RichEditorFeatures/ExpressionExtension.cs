/*
 * Reads two things from a VAL expression for the editor features. GetFormattedText rebuilds one
 * line of text from the syntax tree by visiting each node and its children recursively. GetFields
 * asks the language's resolver about the expression and returns the fields of the first result
 * that has a type. A null expression formats as empty text.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Zenrolia.Robotics.Language.Models.ContentProvider;
using Zenrolia.Robotics.Language.Models.Language;
using Zenrolia.Robotics.Language.Models.Language.Content;
using Zenrolia.Robotics.Language.Models.Language.Grammars;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Resolution;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Resolution.Implementation;
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures
{
    /// <summary>
    /// What the editor features read from an expression: its text as one line, and the fields of its type.
    /// </summary>
    internal static class ExpressionExtension
    {
        /// <summary>
        /// The expression written out from its syntax tree: binary operators between single spaces, arguments and
        /// struct members separated by commas.
        /// </summary>
        public static string GetFormattedText(this Expression expression) =>
            expression?.Accept(new FormattedTextVisitor()) ?? string.Empty;

        /// <summary>
        /// The fields of the type of the first symbol the language's resolver finds for <paramref name="expression"/>.
        /// </summary>
        public static IEnumerable<IValField> GetFields(this Expression expression, IProgramContext programContext, IZenroliaSyntaxLanguage language)
        {
            // A null language, or a language without an IResolver service, leaves results null and
            // yields no fields.
            var results = language?.GetService<IResolver>()?.Resolve(new ResolverRequest(programContext, expression)).Results;
            // Results without a type are skipped; the first one that has a type decides the
            // fields.
            var type = results?.Select(result => result.Type).FirstOrDefault(resultType => resultType != null);
            return type?.Fields ?? Enumerable.Empty<IValField>();
        }

        private sealed class FormattedTextVisitor : ValSyntaxVisitor<string>
        {
            /// <summary>
            /// Only ParenthesisExpression nodes print brackets, so grouping that is implied by
            /// nesting shows no parentheses.
            /// </summary>
            public override string Visit(BinaryExpression node) =>
                $"{Text(node.LeftExpression)} {node.Operator.GetDescription()} {Text(node.RightExpression)}";

            public override string Visit(UnaryExpression node) => node.Operator.GetDescription() + Text(node.Expression);

            public override string Visit(ParenthesisExpression node) => $"({Text(node.Expression)})";

            /// <summary>
            /// Arguments are joined by a bare comma, so a call with arguments a and b prints as
            /// f(a,b).
            /// </summary>
            public override string Visit(ExpressionInvocation node) => $"{Text(node.Target)}({Join(node.Arguments)})";

            public override string Visit(ElementAccess node) => $"{Text(node.Target)}[{Join(node.Arguments)}]";

            /// <summary>
            /// The colon operator gives the library form lib:name, and any other operator gives a
            /// dot.
            /// </summary>
            public override string Visit(MemberAccess node) =>
                Text(node.Target) + (node.Operator == MemberAccessOperator.Colon ? ":" : ".") + node.Member;

            public override string Visit(SimpleName node) => node.Identifier;

            /// <summary>
            /// Invariant culture keeps the decimal point, so 1.5 prints as 1.5 on every system
            /// locale.
            /// </summary>
            public override string Visit(NumericLiteral node) => node.Numeric.ToString(CultureInfo.InvariantCulture);

            public override string Visit(StringLiteral node) => $"\"{node.Value}\"";

            /// <summary>
            /// The doubled braces print literal braces, so a struct of 1 and 2 prints as {1,2}.
            /// </summary>
            public override string Visit(StructLiteral node) => $"{{{Join(node.Expressions)}}}";

            public override string Visit(ConstantLiteral node) => node.Value;

            /// <summary>
            /// Any node that reaches this method prints as empty text.
            /// </summary>
            protected override string DefaultVisit(IValAstNode node) => string.Empty;

            private string Join(IEnumerable<Expression> expressions) => string.Join(",", expressions.Select(Text));

            /// <summary>
            /// A null child prints as empty text, so a missing right operand leaves the operator at
            /// the end of the line.
            /// </summary>
            private string Text(Expression expression) => expression?.Accept(this) ?? string.Empty;
        }
    }
}
