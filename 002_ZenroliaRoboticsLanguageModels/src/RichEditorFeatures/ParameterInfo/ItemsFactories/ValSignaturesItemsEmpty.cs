/*
 * Signature source with no items, used as the fallback result so that callers receive an empty
 * sequence instead of null.
 */
using System.Collections.Generic;
using System.Linq;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.ParameterInfo.Items;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.ParameterInfo.ItemsFactories
{
    internal class ValSignaturesItemsEmpty : IValSignaturesItems
    {
        public IEnumerable<IValSignatureItem> ToEnumerableSignatureItem()
        {
            return Enumerable.Empty<IValSignatureItem>();
        }
    }
}
