/*
 * Produces quick-info HTML for a program parameter as one paragraph. It holds the translated
 * "(parameter)" label, a space, and the parameter in color as rendered by the program parameter
 * formatter built on the same HTML formatter.
 */
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Formatters;
using Zenrolia.Robotics.Language.Models.Types;
using Zenrolia.Robotics.Language.Services;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo.Items.DescriptionGenerators
{
    internal static class DescriptionGeneratorValParameter
    {
        public static string Generate(ValParameter valParameter, ITranslationService translationService, HtmlFormatter htmlFormatter)
        {
            ProgramParameterFormatter parameterFormatter = new ProgramParameterFormatter(htmlFormatter);
            return htmlFormatter.Paragraphized(translationService.Translate("(parameter)") + " " + parameterFormatter.FormatParameterInColor(valParameter));
        }
    }
}
