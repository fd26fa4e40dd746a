using System.Collections.Generic;
using System.Linq;
using Zenrolia.Robotics.Language.Models.ContentProvider;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items;
using Zenrolia.Robotics.Language.Services;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.ItemsFactories
{
   /// <summary>
   /// The items where a statement starts: the keywords and instructions, and what an assignment or an instruction call
   /// starts with (locals, parameters, global data, library aliases, functions).
   /// </summary>
   internal sealed class ValCompletionItemsLineStart : ValCompletionItemsBeforeExpression
   {
      public ValCompletionItemsLineStart(IProgramContext programContext, ITranslationService translationService)
         : base(programContext, translationService)
      {
      }

      protected override IEnumerable<IValCompletionItem> ToCompletionItemEnumerableInternal()
      {
         return GetVariablesAndFunctions()
            .Concat(m_programContext.Instructions.Select(o => new ValCompletionInstruction(o)))
            .Concat(m_programContext.Keywords.Select(o => new ValCompletionKeyword(o)));
      }
   }
}
