/*
 * Lists every library and every program in the program context as completion items, libraries
 * first. The ordered base class then sorts the combined list by name, so this build order does not
 * decide the displayed order. Library items receive the translation service; program items do not.
 */
using System.Collections.Generic;
using System.Linq;
using Zenrolia.Robotics.Language.Models.ContentProvider;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items;
using Zenrolia.Robotics.Language.Models.Types;
using Zenrolia.Robotics.Language.Services;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.ItemsFactories
{
   internal sealed class ValCompletionItemsProgramsAndLibs : ValCompletionOrderedItems
   {
      private readonly IProgramContext m_programContext;
      private readonly ITranslationService m_translationService;

      public ValCompletionItemsProgramsAndLibs(IProgramContext programContext, ITranslationService translationService)
      {
         m_programContext = programContext;
         m_translationService = translationService;
      }

      protected override IEnumerable<IValCompletionItem> ToCompletionItemEnumerableInternal()
      {
         var result = new List<IValCompletionItem>();
         result.AddRange(m_programContext.Libraries.Select(lib => new ValCompletionLibrary(lib, m_translationService)));
         result.AddRange(m_programContext.Programs.Select(pgm => new ValCompletionProgram(pgm)));
         return result;
      }
   }
}
