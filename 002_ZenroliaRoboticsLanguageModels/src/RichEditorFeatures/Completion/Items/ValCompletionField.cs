/*
 * Completion entry for a field. It shows the field's name with the public-field icon. The HTML
 * description comes from DescritpionGeneratorValField with the shared HtmlFormatter.
 */
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Images;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo.Items.DescriptionGenerators;
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items
{
    internal sealed class ValCompletionField : ValCompletionItem
    {
        public ValCompletionField(IValField valField) : base(valField.Name, ItemImage.FieldPublic, GenerateHtmlDescription(valField))
        {
        }

		private static string GenerateHtmlDescription(IValField valField)
		{
			var generateHtmlDescription = DescritpionGeneratorValField.Generate(valField, HtmlFormatter);
			return generateHtmlDescription;
		}
	}
}
