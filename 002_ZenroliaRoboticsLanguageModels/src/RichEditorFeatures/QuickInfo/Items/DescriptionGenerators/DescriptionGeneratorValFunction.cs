/*
 * Produces the quick-info HTML for a function: an optional blue return-type prefix, then the
 * signature that FunctionSignatureFormatter builds from the given function list, wrapped in one
 * paragraph.
 */
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Formatters;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.ParameterInfo.Items.Formatters;
using Zenrolia.Robotics.Language.Models.Types;
using Zenrolia.Robotics.Language.Services;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo.Items.DescriptionGenerators
{
  internal static class DescriptionGeneratorValFunction
  {
    public static string Generate(IList<IValFunction> functions, ITranslationService translationService, HtmlFormatter htmlFormatter)
    {
      var formatter = new FunctionSignatureFormatter(functions, htmlFormatter, translationService);
      // Only the first entry supplies the return type, so the list must hold at least one
      // function. A null return type drops both the prefix and its trailing space.
      return htmlFormatter.Paragraphized((functions[0].ReturnType != null ? $"{htmlFormatter.Color(functions[0].ReturnType.ToString(), Colors.Blue)} " : string.Empty) + $"{formatter.GetFormattedSignature()}");
    }
  }
}
