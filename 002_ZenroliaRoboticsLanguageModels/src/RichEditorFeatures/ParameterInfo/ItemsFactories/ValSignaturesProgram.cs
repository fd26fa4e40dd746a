/*
 * Turns one resolved program into a single parameter-info signature item. A new
 * ValSignatureProgram is created on each call, so state set on an earlier item isn't carried over.
 */
using System.Collections.Generic;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.ParameterInfo.Items;
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.ParameterInfo.ItemsFactories
{
    internal class ValSignaturesProgram : IValSignaturesItems
    {
        private readonly ValProgram m_program;

        public ValSignaturesProgram(ValProgram program)
        {
            m_program = program;
        }

        public IEnumerable<IValSignatureItem> ToEnumerableSignatureItem()
        {
            return new IValSignatureItem[] { new ValSignatureProgram(m_program) };
        }
    }
}
