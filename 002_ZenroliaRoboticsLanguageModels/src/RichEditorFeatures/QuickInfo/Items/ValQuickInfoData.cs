/*
 * Quick-info item for a data declaration; DescriptionGeneratorValData builds its description, and
 * its icon depends on the declaration's accessibility.
 */
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo.Items.DescriptionGenerators;
using Zenrolia.Robotics.Language.Models.Types;
using Zenrolia.Robotics.Language.Services;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo.Items
{
  internal sealed class ValQuickInfoData : ValQuickInfoItem
  {
    private readonly ValData m_valData;

    public ValQuickInfoData(ValData valData, ITranslationService translationService)
      : base(GenerateHtmlDescription(valData, translationService))
    {
      // The object is kept because the icon is computed later, on each ImageSourceProvider access,
      // from its Accessibility. The description text is already fixed by the base constructor.
      m_valData = valData;
    }

    private static string GenerateHtmlDescription(ValData valData, ITranslationService translationService)
    {
      return DescriptionGeneratorValData.Generate(valData, translationService, HtmlFormatter);
    }

    public override IValImageSourceProvider ImageSourceProvider => new ValDataImageSourceProvider(m_valData.Accessibility);
  }
}
