/*
 * Builds the header text shown in place of a collapsed region: a keyword followed by the node's
 * formatted condition or loop bounds. ValOutliningNodeDefinition creates one visitor per region
 * and passes in the outlining node, so the if-visit can tell an else region from its if. When a
 * visit returns null, the caller falls back to the editor's default collapsed content.
 */
using System.Linq;
using System.Text;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Outlining;
using Zenrolia.Robotics.Language.Models.Language;
using Zenrolia.Robotics.Language.Models.Language.Grammars;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Outlining
{
    internal sealed class ValOutlinerDescriptionVisitor : ValSyntaxVisitor<string>
    {
        /// <summary>
        /// The region being collapsed. Only its Definition is read, to tell else regions apart from
        /// if regions.
        /// </summary>
        private IOutliningNode OutliningNode { get; }

        public ValOutlinerDescriptionVisitor(IOutliningNode outliningNode)
        {
            OutliningNode = outliningNode;
        }
        
        /// <summary>
        /// An else region is also described through its IfStatement node, so the definition is
        /// checked first. Else regions get the bare keyword and never the if condition.
        /// </summary>
        public override string Visit(IfStatement node)
        {
            if (OutliningNode.Definition == ValOutlinerVisitor.ElseDefinition)
            {
                return "else";
            }

            // An if with no start offset yields null, which leaves the default collapsed content
            // in place.
            if (!node.StartOffset.HasValue) return null;
            
            return GetOutlineDescription(node);
        }

        /// <summary>
        /// Without a condition the result is just "if". Otherwise one space and the formatted
        /// condition follow.
        /// </summary>
        private static string GetOutlineDescription(IfStatement node)
        {
            var outlineDescriptionBuilder = new StringBuilder();
            outlineDescriptionBuilder.Append("if");

            if (node.ConditionExpression != null)
            {
                outlineDescriptionBuilder.Append($" {node.ConditionExpression.GetFormattedText()}");
            }

            return outlineDescriptionBuilder.ToString();
        }

        public override string Visit(ElseIfSection node)
        {
            var outlineDescriptionBuilder = new StringBuilder();
            outlineDescriptionBuilder.Append("elseIf");

            if (node.ConditionExpression != null)
            {
                outlineDescriptionBuilder.Append($" {node.ConditionExpression.GetFormattedText()}");
            }
            
            return outlineDescriptionBuilder.ToString();
        }

        /// <summary>
        /// Unlike the other visits, a do loop without a condition gives null rather than a bare
        /// keyword. With a condition formatted as "x &gt; 3" the result is "do...until x &gt; 3".
        /// </summary>
        public override string Visit(DoStatement node)
        {
            if (node.ConditionExpression == null) return null;
            return $"do...until {node.ConditionExpression.GetFormattedText()}";
        }

        /// <summary>
        /// Each part is appended only when present. With a for expression "i = 1", a to expression
        /// "10" and no step, the result is "for i = 1 to 10".
        /// </summary>
        public override string Visit(ForStatement node)
        {
            var outlineDescriptionBuilder = new StringBuilder();
            outlineDescriptionBuilder.Append("for");
            
            if (node.ForExpression != null)
            {
                outlineDescriptionBuilder.Append($" {node.ForExpression.GetFormattedText()}");
            }

            if (node.ToExpression != null)
            {
                outlineDescriptionBuilder.Append(" to ");
                outlineDescriptionBuilder.Append(node.ToExpression.GetFormattedText());
            }
            
            if (node.StepExpression != null)
            {
                outlineDescriptionBuilder.Append($" step {node.StepExpression.GetFormattedText()}");
            }
            
            return outlineDescriptionBuilder.ToString();
        }

        public override string Visit(SwitchStatement node)
        {
            var s = new StringBuilder();
            s.Append("switch");
            if (node.SwitchExpression != null)
            {
                s.Append($" {node.SwitchExpression.GetFormattedText()}");
            }

            return s.ToString();
        }

        /// <summary>
        /// The space is added only when a condition list exists. Conditions are joined by commas
        /// with no space, and string.Join writes null entries as empty text, so conditions "1" and
        /// "2" give "case 1,2".
        /// </summary>
        public override string Visit(CaseSection node)
        {
            var s = new StringBuilder();
            s.Append("case");

            if (node.HasConditionsExpression)
            {
                s.Append(" ");
            }

            var expressionList = string.Join(",", node.ConditionsExpression.Select(exp =>
            {
                if (exp == null) return null;
                return exp.GetFormattedText();
            }));

            s.Append(expressionList);
            return s.ToString();
        }

        public override string Visit(DefaultCaseSection node)
        {
            return "default";
        }

        public override string Visit(WhileStatement node)
        {
            var s = new StringBuilder();
            s.Append("while");
            
            if (node.ConditionExpression != null)
            {
                s.Append($" {node.ConditionExpression.GetFormattedText()}");
            }

            return s.ToString();
        }
    }
}
