/*
 * Completion source that always yields an empty sequence. The factory returns it when no
 * suggestions apply at the cursor.
 */
using System.Collections.Generic;
using System.Linq;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.ItemsFactories
{
   internal sealed class ValCompletionItemsEmpty : IValCompletionItems
   {

      public IEnumerable<IValCompletionItem> ToCompletionItemEnumerable()
      {
         return Enumerable.Empty< IValCompletionItem>();
      }
   }
}
