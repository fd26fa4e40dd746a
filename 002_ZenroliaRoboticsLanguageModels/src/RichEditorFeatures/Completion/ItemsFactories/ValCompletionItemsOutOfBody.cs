using System.Collections.Generic;
using Zenrolia.Robotics.Language.Models.Language.Content;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.ItemsFactories
{
   /// <summary>
   /// The items outside a routine's body: only the keywords that open and close it.
   /// </summary>
   internal sealed class ValCompletionItemsOutOfBody : ValCompletionOrderedItems
   {
      protected override IEnumerable<IValCompletionItem> ToCompletionItemEnumerableInternal()
      {
         return new IValCompletionItem[] { new ValCompletionKeyword(RoutineBodyKeyword.Begin), new ValCompletionKeyword(RoutineBodyKeyword.End) };
      }
   }
}
