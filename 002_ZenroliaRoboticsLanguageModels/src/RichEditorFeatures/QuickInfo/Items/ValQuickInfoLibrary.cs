/*
 * Quick-info item for a library reference: the description showing the library's name and path is
 * built once at construction, and the icon is the library image.
 */
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo.Items.DescriptionGenerators;
using Zenrolia.Robotics.Language.Models.Types;
using Zenrolia.Robotics.Language.Services;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo.Items
{
  internal sealed class ValQuickInfoLibrary  : ValQuickInfoItem
  {
    public ValQuickInfoLibrary(ValLibrary valLibrary, ITranslationService translationService)
      : base(GenerateHtmlDescription(valLibrary, translationService))
    {
    }

    private static string GenerateHtmlDescription(ValLibrary valLibrary, ITranslationService translationService)
    {
      return DescriptionGeneratorValLibrary.Generate(valLibrary, translationService, HtmlFormatter);
    }

    /// <summary>
    /// The icon does not depend on the library instance, so nothing from the library is kept after
    /// construction.
    /// </summary>
    public override IValImageSourceProvider ImageSourceProvider => new ValLibraryImageSource();
  }
}
