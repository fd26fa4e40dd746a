/*
 * Builds the quick-info HTML for a global data variable: the translated "(global)" label, then the
 * variable's type and name as laid out by ValVariableFormatter, all wrapped in one paragraph by
 * the shared HtmlFormatter.
 */
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Formatters;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.ParameterInfo.Items.Formatters;
using Zenrolia.Robotics.Language.Models.Types;
using Zenrolia.Robotics.Language.Services;
using System.Windows;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo.Items.DescriptionGenerators
{
  internal static class DescriptionGeneratorValData
  {
    public static string Generate(IValVariable valData, ITranslationService translationService, HtmlFormatter htmlFormatter)
    {
      var formatter = new ValVariableFormatter(translationService, htmlFormatter);

      // The label and the formatted variable are joined by a single space.
      return htmlFormatter.Paragraphized($"{translationService.Translate("(global)")} {formatter.FormatVariable(valData)}");
    }
  }
}
