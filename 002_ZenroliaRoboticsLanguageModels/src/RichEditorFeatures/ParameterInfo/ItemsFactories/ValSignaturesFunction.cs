/*
 * Wraps one or more resolved functions as parameter-info signature items. Each function becomes
 * one ValSignatureFunction, in input order. The array is built once in the constructor, and the
 * same array is returned on every call.
 */
using System.Collections.Generic;
using System.Linq;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.ParameterInfo.Items;
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.ParameterInfo.ItemsFactories
{
    internal class ValSignaturesFunction : IValSignaturesItems
    {
        private readonly IValSignatureItem[] m_items;

        /// <summary>
        /// The single function goes into a one-element array, so both constructors share one
        /// conversion.
        /// </summary>
        public ValSignaturesFunction(IValFunction function)
        {
            m_items = CreateValPrototypes(new[] { function });
        }

        public ValSignaturesFunction(IList<IValFunction> functions)
        {
            m_items = CreateValPrototypes(functions);
        }

        public IEnumerable<IValSignatureItem> ToEnumerableSignatureItem()
        {
            return m_items;
        }

        private static IValSignatureItem[] CreateValPrototypes(IList<IValFunction> functions)
        {
            return functions.Select<IValFunction, IValSignatureItem>(o => new ValSignatureFunction(o)).ToArray();
        }
    }
}
