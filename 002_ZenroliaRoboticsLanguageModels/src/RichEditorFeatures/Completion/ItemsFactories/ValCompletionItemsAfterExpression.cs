/*
 * Offers, after a complete expression, the program context's boolean operators followed by its
 * keywords, each wrapped in its own item type. The ordered base class then sorts the combined
 * sequence by name.
 */
using System.Collections.Generic;
using System.Linq;
using Zenrolia.Robotics.Language.Models.ContentProvider;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.ItemsFactories
{
   internal sealed class ValCompletionItemsAfterExpression : ValCompletionOrderedItems
   {
      private readonly IProgramContext m_programContext;

      public ValCompletionItemsAfterExpression(IProgramContext programContext)
      {
         m_programContext = programContext;
      }

      protected override IEnumerable<IValCompletionItem> ToCompletionItemEnumerableInternal()
      {
         // The explicit type arguments on Select make operator items typed as IValCompletionItem,
         // so keyword items can be concatenated onto the same sequence.
         return m_programContext.BooleanOperator.Select<string, IValCompletionItem>(o => new ValCompletionOperator(o))
            .Concat(m_programContext.Keywords.Select(o => new ValCompletionKeyword(o)));
      }
   }
}
