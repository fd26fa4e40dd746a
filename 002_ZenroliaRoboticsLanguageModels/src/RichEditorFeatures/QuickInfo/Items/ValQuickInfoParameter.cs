/*
 * Quick-info item for a parameter: DescriptionGeneratorValParameter turns it into HTML during
 * construction, using the translation service and the shared HtmlFormatter.
 */
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Formatters;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo.Items.DescriptionGenerators;
using Zenrolia.Robotics.Language.Models.Types;
using Zenrolia.Robotics.Language.Services;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo.Items
{
  internal class ValQuickInfoParameter : ValQuickInfoItem
  {
    /// <summary>
    /// The description string is fixed here, so a later change to the parameter object shows only
    /// if Description is set again.
    /// </summary>
    public ValQuickInfoParameter(ValParameter valParameter, ITranslationService translationService)
      : base(GenerateHtmlDescription(valParameter, translationService))
    {
      
    }

    private static string GenerateHtmlDescription(ValParameter valParameter, ITranslationService translationService)
    {
      return DescriptionGeneratorValParameter.Generate(valParameter, translationService, HtmlFormatter);
    }

    /// <summary>
    /// Every parameter gets the same icon.
    /// </summary>
    public override IValImageSourceProvider ImageSourceProvider => new ValParameterImageSourceProvider();
  }
}
