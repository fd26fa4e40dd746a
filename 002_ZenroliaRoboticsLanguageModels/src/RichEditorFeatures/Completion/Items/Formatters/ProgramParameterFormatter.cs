/*
 * Renders a program parameter the way the base does: blue type, collection suffix, and "&" for
 * reference. It then appends a space and the parameter's name in bold, so a reference num array
 * named nValue reads "num[]& nValue" with the name bolded.
 */
using System.Windows;
using System.Windows.Media;
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Formatters
{
    internal sealed class ProgramParameterFormatter : ParameterFormatter
    {
        private readonly HtmlFormatter m_htmlFormatter;

        public ProgramParameterFormatter(HtmlFormatter htmlFormatter) : base(htmlFormatter)
        {
            m_htmlFormatter = htmlFormatter;
        }

        public override string FormatParameterInColor(ValParameter valParameter)
        {
			var valTypeFormatter = GetParameterFormatter(valParameter);
			var text = m_htmlFormatter.Color(valTypeFormatter.GetTypeDescription(), Colors.Blue);

			text += valTypeFormatter.GetCollectionDescription();

            if (valParameter.Modifier == Modifier.Reference)
            {
                text += "&amp;";
            }

            return text + " " + m_htmlFormatter.Weight(valParameter.Name, FontWeights.Bold);
        }
    }
}
