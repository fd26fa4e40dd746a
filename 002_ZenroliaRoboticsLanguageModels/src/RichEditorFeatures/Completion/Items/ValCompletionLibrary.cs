/*
 * Completion entry for a library. It shows the library's name with the library icon. Its HTML
 * description comes from DescriptionGeneratorValLibrary with the translation service and the
 * shared HtmlFormatter.
 */
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo.Items.DescriptionGenerators;
using Zenrolia.Robotics.Language.Models.Types;
using Zenrolia.Robotics.Language.Services;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items
{
    internal sealed class ValCompletionLibrary : ValCompletionItem
    {
        public ValCompletionLibrary(ValLibrary library, ITranslationService translationService)
            : base(library.Name, new ValLibraryImageSource(), GenerateHtmlDescription(library, translationService))
        {
        }
        private static string GenerateHtmlDescription(ValLibrary valLibrary, ITranslationService translationService)
        {
            return DescriptionGeneratorValLibrary.Generate(valLibrary, translationService, HtmlFormatter);
        }
    }
}
