/*
 * Produces quick-info HTML for a constant as one paragraph: its type name in blue, a dot, then its
 * name in bold. For example, a constant NAME of type T renders as T.NAME.
 */
using System.Windows;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Formatters;
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo.Items.DescriptionGenerators
{
    internal static class DescriptionGeneratorValConstant
    {
        public static string Generate(ValConstant valConstant, HtmlFormatter htmlFormatter)
        {
            return htmlFormatter.Paragraphized(htmlFormatter.Color(valConstant.Type.ToString(), System.Windows.Media.Colors.Blue) + "." + htmlFormatter.Weight(valConstant.Name, FontWeights.Bold));
        }
    }
}
