/*
 * Completion entry for a local variable. It always shows the lock data icon. Its HTML description
 * comes from DescriptionGeneratorValLocal, using the translation service and the shared
 * HtmlFormatter.
 */
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo.Items.DescriptionGenerators;
using Zenrolia.Robotics.Language.Models.Types;
using Zenrolia.Robotics.Language.Services;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items
{
    internal sealed class ValCompletionLocal : ValCompletionItem
    {
        public ValCompletionLocal(ValLocal valLocal, ITranslationService translationService) : base(valLocal.Name, new ValLocalImageSourceProvider(), GenerateHtmlDescription(valLocal, translationService))
        {
        }

        private static string GenerateHtmlDescription(ValLocal valLocal, ITranslationService translationService)
        {
            var generateHtmlDescription = DescriptionGeneratorValLocal.Generate(valLocal, translationService, HtmlFormatter);
            return generateHtmlDescription;
        }
    }
}
