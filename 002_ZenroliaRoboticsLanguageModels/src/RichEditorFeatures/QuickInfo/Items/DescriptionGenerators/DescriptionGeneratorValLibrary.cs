/*
 * Renders a library's quick info as one paragraph: the library name in bold, a line break, then
 * the translated "library path" label followed by the library's path.
 */
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Formatters;
using Zenrolia.Robotics.Language.Models.Types;
using Zenrolia.Robotics.Language.Services;
using System.Windows;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo.Items.DescriptionGenerators
{
  internal static class DescriptionGeneratorValLibrary
  {
    public static string Generate(ValLibrary valLibrary, ITranslationService translationService, HtmlFormatter htmlFormatter)
    {
      return htmlFormatter.Paragraphized($"{htmlFormatter.Weight(valLibrary.Name, FontWeights.Bold)}" + $"{htmlFormatter.NewLine()}" + $"{translationService.Translate("library path")}: {valLibrary.Path}");
    }
  }
}
