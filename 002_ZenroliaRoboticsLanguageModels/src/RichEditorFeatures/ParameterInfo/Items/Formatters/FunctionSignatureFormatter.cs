/*
 * Builds the HTML heading for a set of overloads: the first function's name in bold, that
 * function's parameters in parentheses, and a translated count of the remaining entries. Only the
 * first entry's parameters are ever shown.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Formatters;
using Zenrolia.Robotics.Language.Models.Types;
using Zenrolia.Robotics.Language.Services;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.ParameterInfo.Items.Formatters
{
    internal class FunctionSignatureFormatter
    {
        private readonly IList<IValFunction> m_functions;
        private readonly HtmlFormatter m_htmlFormatter;
        private readonly ITranslationService m_translationService;
        private readonly FunctionParametersColorFormatter m_functionParametersColorFormatter;

        /// <summary>
        /// The list must hold at least one function, since index 0 is read here and in
        /// GetFormattedSignature.
        /// </summary>
        public FunctionSignatureFormatter(IList<IValFunction> functions, HtmlFormatter htmlFormatter,
          ITranslationService translationService)
        {
            m_functions = functions;
            m_htmlFormatter = htmlFormatter;
            m_translationService = translationService;
            m_functionParametersColorFormatter =
                new FunctionParametersColorFormatter(m_functions[0].Parameters.ToList(), htmlFormatter);
        }

        public string GetFormattedSignature()
        {
            return m_htmlFormatter.Weight(m_functions[0].Name, FontWeights.Bold) +
                   " (" + m_functionParametersColorFormatter.GetFormattedParameters() + ")" +
                   AddOverloadsIfRequired();
        }

        private string AddOverloadsIfRequired()
        {
            var overloadsItem = string.Empty;
            // Every entry after the first counts as an overload. Three functions give 2 and the
            // text "(+ 2 overload(s))" after translation, while a single function adds nothing.
            var overloads = m_functions.Count - 1;

            if (overloads > 0)
            {
                overloadsItem = " " + m_translationService.Translate("(+ {0} overload(s))", overloads);
            }

            return overloadsItem;
        }
    }
}
