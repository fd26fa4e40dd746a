/*
 * Resolves the library behind the alias at the current syntax node through the inherited lookup,
 * keeps only that library's public programs, and wraps each one as a completion item; a missing
 * library produces an empty list.
 */
using System.Collections.Generic;
using System.Linq;

using Zenrolia.Robotics.Language.Models.ContentProvider;
using Zenrolia.Robotics.Language.Models.Language.Grammars;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items;
using Zenrolia.Robotics.Language.Models.Types;
using Zenrolia.Robotics.Language.Services;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.ItemsFactories
{
    internal sealed class ValCompletionItemsAfterColonInsideLibraryAccessInsideLibraryProgramInvocation :
        ValCompletionItemsAfterColonInsideLibraryAccess
    {
        public ValCompletionItemsAfterColonInsideLibraryAccessInsideLibraryProgramInvocation(
            IProgramContext programContext, IValAstNode astNode, ITranslationService translationService) : base(
            programContext, astNode, translationService)
        {
        }

        protected override IEnumerable<IValCompletionItem> ToCompletionItemEnumerableInternal()
        {
            // The result may be null; GetPublicPrograms handles that case, so it needs no check
            // here.
            var libraryForThisAlias = GetLibraryForCurrentAstNode();

            var completionItems = new List<IValCompletionItem>();

            // The items keep the order of the library's Programs collection.
            completionItems.AddRange(GetPublicPrograms(libraryForThisAlias).Select(pgm => new ValCompletionProgram(pgm)));

            return completionItems;
        }

        private static IEnumerable<ValProgram> GetPublicPrograms(ValLibrary libraryForThisAlias)
        {
            // A null library gives an empty sequence instead of null, so callers always receive a
            // list.
            return libraryForThisAlias?.Programs.Where(o => o.Accessibility == Accessibility.Public) ?? Enumerable.Empty<ValProgram>();
        }
    }
}
