/*
 * Produces quick-info HTML for a field as one paragraph: the field's type name in blue, a space,
 * then the field name in bold, as in T name.
 */
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Formatters;
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo.Items.DescriptionGenerators
{
    internal static class DescritpionGeneratorValField
    {
        public static string Generate(IValField valField, HtmlFormatter htmlFormatter)
        {
            return htmlFormatter.Paragraphized(htmlFormatter.Color(valField.Type.ToString(), System.Windows.Media.Colors.Blue) + " " + htmlFormatter.Weight(valField.Name, System.Windows.FontWeights.Bold));
        }
    }
}
