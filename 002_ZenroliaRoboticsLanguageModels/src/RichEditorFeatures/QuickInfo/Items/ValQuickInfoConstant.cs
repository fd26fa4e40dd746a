/*
 * Quick-info item for a constant: the HTML description is generated once, when the item is
 * constructed, and the icon is the public-constant image.
 */
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Images;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo.Items.DescriptionGenerators;
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo.Items
{
  internal sealed class ValQuickInfoConstant : ValQuickInfoItem
  {
    public ValQuickInfoConstant(ValConstant valConstant) 
      : base(GenerateHtmlDescription(valConstant))
    {
    }

    /// <summary>
    /// This method is static because it runs as a base-constructor argument, before the instance
    /// exists, so it can reach only the static shared HtmlFormatter.
    /// </summary>
    private static string GenerateHtmlDescription(ValConstant valConstant)
    {
      return DescriptionGeneratorValConstant.Generate(valConstant, HtmlFormatter);
    }

    public override IValImageSourceProvider ImageSourceProvider => new ValCommonImageSource(ItemImage.ConstantPublic);
  }
}
