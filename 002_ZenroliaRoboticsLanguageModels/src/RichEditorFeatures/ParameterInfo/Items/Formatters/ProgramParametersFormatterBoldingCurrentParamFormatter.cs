/*
 * Formats one program parameter as HTML: the blue type description, its collection description, an
 * escaped ampersand for reference parameters, then a space and the parameter name. The current
 * parameter index goes to the base class.
 */
using System.Collections.Generic;
using System.Windows.Media;

using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Formatters;
using Zenrolia.Robotics.Language.Models.Types;

using ValParameter = Zenrolia.Robotics.Language.Models.Types.ValParameter;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.ParameterInfo.Items.Formatters
{
    /// <summary>
    /// The <see cref="ProgramParametersFormatterBoldingCurrentParamFormatter"/> root class.
    /// </summary>
    internal sealed class ProgramParametersFormatterBoldingCurrentParamFormatter : ParametersBoldingCurrentParameterFormatter
    {
        public ProgramParametersFormatterBoldingCurrentParamFormatter(IReadOnlyList<ValParameter> parameters,
          int? currentParameterIndex, HtmlFormatter htmlFormatter)
          : base(parameters, currentParameterIndex, htmlFormatter)
        {
        }

        public override string FormatParameterInColor(ValParameter parameter)
        {
            var formatter = ParameterFormatter.GetParameterFormatter(parameter);
            var typeName = m_htmlFormatter.Color(formatter.GetTypeDescription(), Colors.Blue);

            typeName += formatter.GetCollectionDescription();

            if (parameter.Modifier == Modifier.Reference)
            {
                typeName += "&amp;";
            }

            // Example: a reference parameter named count gives the blue type, its collection
            // description, &amp; (shown as &) and then " count".
            return typeName + " " + parameter.Name;
        }
    }
}
