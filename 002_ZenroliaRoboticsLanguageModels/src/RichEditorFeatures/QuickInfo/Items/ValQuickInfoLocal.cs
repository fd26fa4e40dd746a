/*
 * Quick-info item for a local variable, built by DescriptionGeneratorValLocal with the translation
 * service; only the description text is computed from the local itself.
 */
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo.Items.DescriptionGenerators;
using Zenrolia.Robotics.Language.Models.Types;
using Zenrolia.Robotics.Language.Services;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo.Items
{
  internal class ValQuickInfoLocal : ValQuickInfoItem
  {
    public ValQuickInfoLocal(ValLocal valLocal, ITranslationService translationService)
      : base(GenerateHtmlDescription(valLocal, translationService))
    {
      
    }

    private static string GenerateHtmlDescription(ValLocal valLocal, ITranslationService translationService)
    {
      return DescriptionGeneratorValLocal.Generate(valLocal, translationService, HtmlFormatter);
    }

    /// <summary>
    /// The local-variable icon takes no arguments, which is why the local object is not stored on
    /// the item.
    /// </summary>
    public override IValImageSourceProvider ImageSourceProvider => new ValLocalImageSourceProvider();
  }
}
