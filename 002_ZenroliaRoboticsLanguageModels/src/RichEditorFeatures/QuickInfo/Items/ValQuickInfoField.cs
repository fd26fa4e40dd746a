/*
 * Quick-info item for a field: DescritpionGeneratorValField produces the text at construction, and
 * the icon is the fixed public-field image.
 */
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Images;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo.Items.DescriptionGenerators;
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo.Items
{
  internal class ValQuickInfoField : ValQuickInfoItem
  {
    public ValQuickInfoField(IValField field)
      : base(GenerateHtmlDescription(field))
    {
    }

    private static string GenerateHtmlDescription(IValField valField)
    {
      return DescritpionGeneratorValField.Generate(valField, HtmlFormatter);
    }

    /// <summary>
    /// A new image source object is created on each access.
    /// </summary>
    public override IValImageSourceProvider ImageSourceProvider => new ValCommonImageSource(ItemImage.FieldPublic);
  }
}
