/*
 * Produces quick-info HTML for a local variable as one paragraph. It holds the translated
 * "(local)" label, a space, and the variable as rendered by the shared variable formatter, which
 * is given the same translation service and HTML formatter.
 */
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Formatters;
using Zenrolia.Robotics.Language.Models.Types;
using Zenrolia.Robotics.Language.Services;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo.Items.DescriptionGenerators
{
    internal static class DescriptionGeneratorValLocal
    {
        public static string Generate(IValVariable valLocal, ITranslationService translationService, HtmlFormatter htmlFormatter)
        {
            ValVariableFormatter valVariableFormatter = new ValVariableFormatter(translationService, htmlFormatter);

            return htmlFormatter.Paragraphized(translationService.Translate("(local)") + " " + valVariableFormatter.FormatVariable(valLocal));
        }
    }
}
