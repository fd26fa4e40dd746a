/*
 * Completion entry for a parameter. It always shows the lock data icon. Its HTML description comes
 * from DescriptionGeneratorValParameter with the translation service and the shared HtmlFormatter.
 */
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo.Items.DescriptionGenerators;
using Zenrolia.Robotics.Language.Models.Types;
using Zenrolia.Robotics.Language.Services;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items
{
	internal sealed class ValCompletionParameter : ValCompletionItem
	{
		public ValCompletionParameter(ValParameter valParameter, ITranslationService translationService) : base(valParameter.Name, new ValParameterImageSourceProvider(), GenerateHtmlDescription(valParameter, translationService))
		{
		}

		private static string GenerateHtmlDescription(ValParameter valParameter, ITranslationService translationService)
		{
			var htmlDescription = DescriptionGeneratorValParameter.Generate(valParameter, translationService, HtmlFormatter);
			return htmlDescription;
		}

	}
}
