/*
 * Base for completion sources whose items are shown sorted. Subclasses supply the raw items, and
 * the public method returns them ordered by Name.
 */
using System.Collections.Generic;
using System.Linq;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.ItemsFactories
{
   internal abstract class ValCompletionOrderedItems : IValCompletionItems
   {
      protected abstract IEnumerable<IValCompletionItem> ToCompletionItemEnumerableInternal();

      public IEnumerable<IValCompletionItem> ToCompletionItemEnumerable()
      {
         // OrderBy is stable, so items with equal names keep the order the subclass produced them
         // in.
         return ToCompletionItemEnumerableInternal().OrderBy(o => o.Name);
      }
   }
}
