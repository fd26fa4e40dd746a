/*
 * Quick-info item for a single function. It reuses the description generator that takes a function
 * list, passing a one-element list, and shows the public-method icon.
 */
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Images;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo.Items.DescriptionGenerators;
using Zenrolia.Robotics.Language.Models.Types;
using Zenrolia.Robotics.Language.Services;
using System.Collections.Generic;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo.Items
{
  internal sealed class ValQuickInfoFunction : ValQuickInfoItem
  {
    public ValQuickInfoFunction(IValFunction valFunction, ITranslationService translationService)
      : base(GenerateHtmlDescription(valFunction, translationService))
    {
    }

    private static string GenerateHtmlDescription(IValFunction valFunction, ITranslationService translationService)
    {
      // Wrapping the function in its own list makes it the first entry, so its return type is the
      // one shown, and the signature formatter sees only this function.
      return DescriptionGeneratorValFunction.Generate(new List<IValFunction> {valFunction}, translationService, HtmlFormatter);
    }

    public override IValImageSourceProvider ImageSourceProvider => new ValCommonImageSource(ItemImage.MethodPublic);
  }
}
