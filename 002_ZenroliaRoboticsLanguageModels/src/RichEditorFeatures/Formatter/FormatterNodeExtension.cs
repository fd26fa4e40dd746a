using ActiproSoftware.Text.Parsing;
using Zenrolia.Robotics.Language.Models.Language;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Formatter
{
    /// <summary>
    /// What the formatter reads from the syntax tree: the nesting of a statement and the kind of an operator.
    /// </summary>
    internal static class FormatterNodeExtension
    {
        /// <summary>
        /// The number of indentation steps of <paramref name="node"/>'s line: one for each statement or routine body
        /// that holds it. An elseIf section stands at the level of its if.
        /// </summary>
        public static int GetIndentationCount(this IAstNode node)
        {
            var count = node is ElseIfSection ? -1 : 0;
            for (var parent = node?.Parent; parent != null; parent = parent.Parent)
            {
                if (parent is Statement || parent is RoutineBody)
                {
                    count++;
                }
            }

            return count < 0 ? 0 : count;
        }

        /// <summary>
        /// Whether <paramref name="op"/> is one of the word operators and, or, xor, which keep a space on each side.
        /// </summary>
        public static bool IsBooleanOperator(this Operator op) =>
            op == Operator.And || op == Operator.Or || op == Operator.XOr;
    }
}
