/*
 * Completion entry for a data item. It shows the data's name with an icon chosen from its
 * accessibility: a lock image for anything not public. The HTML description comes from
 * DescriptionGeneratorValData, using the translation service and the shared HtmlFormatter.
 */
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo.Items.DescriptionGenerators;
using Zenrolia.Robotics.Language.Models.Types;
using Zenrolia.Robotics.Language.Services;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items
{
    internal sealed class ValCompletionData : ValCompletionItem
    {
        public ValCompletionData(ValData data, ITranslationService translationService) : base(data.Name, new ValDataImageSourceProvider(data.Accessibility), GenerateHtmlDescription(data, translationService))
        {
        }

        private static string GenerateHtmlDescription(ValData valData, ITranslationService translationService)
        {
            var htmlDescription = DescriptionGeneratorValData.Generate(valData, translationService, HtmlFormatter);
            return htmlDescription;
        }
    }
}
