/*
 * Completion entry for a constant. It shows the constant's name with the public-constant icon. Its
 * HTML description comes from DescriptionGeneratorValConstant, built with the HtmlFormatter shared
 * by all completion items.
 */
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Images;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo.Items.DescriptionGenerators;
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items
{
    internal sealed class ValCompletionConstant : ValCompletionItem
    {
        public ValCompletionConstant(ValConstant valConstant) : base(valConstant.Name, ItemImage.ConstantPublic, GenerateHtmlDescription(valConstant))
        {
        }

		/// <summary>
		/// Static because it runs as an argument to the base constructor, before the instance
		/// exists.
		/// </summary>
		private static string GenerateHtmlDescription(ValConstant valConstant)
		{
			var htmlDescription = DescriptionGeneratorValConstant.Generate(valConstant, HtmlFormatter);
			return htmlDescription;
		}
	}
}
