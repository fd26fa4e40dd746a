/*
 * Base for formatters that render one ValParameter as HTML. It picks a type formatter that matches
 * the parameter's type: array, hashtable, or anything else. The shared HtmlFormatter colors the
 * type text blue, then the collection suffix is appended, then an escaped ampersand for
 * by-reference parameters.
 */
using System.Windows;
using System.Windows.Media;
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Formatters
{
    internal abstract class ParameterFormatter
    {
        private readonly HtmlFormatter m_htmlFormatter;

        protected ParameterFormatter(HtmlFormatter htmlFormatter)
        {
			m_htmlFormatter = htmlFormatter ?? throw new System.ArgumentNullException(nameof(htmlFormatter));
        }

		/// <summary>
		/// The array case is tested before the hashtable case. A null Type matches neither type
		/// pattern and falls through to the plain formatter.
		/// </summary>
		protected static IValTypeFormatter GetParameterFormatter(ValParameter valParameter)
		{
			if (valParameter == null)
				throw new System.ArgumentNullException(nameof(valParameter));

			switch (valParameter.Type)
			{
				case IValArrayType valArrayType:
					return new ValArrayTypeFormatter(valArrayType);
				case ValHashtableType hashTableType:
					return new ValHashtableTypeFormatter(hashTableType);
				default:
					return new ValTypeFormatter(valParameter.Type);
			}
		}

		public virtual string FormatParameterInColor(ValParameter parameter)
        {
			if (parameter == null)
				throw new System.ArgumentNullException(nameof(parameter));

			var valTypeFormatter = GetParameterFormatter(parameter);
			var text = m_htmlFormatter.Color(valTypeFormatter.GetTypeDescription(), Colors.Blue);

			text += valTypeFormatter.GetCollectionDescription();
            if (parameter.Modifier == Modifier.Reference)
            {
                // "&amp;" renders as a literal "&" in HTML, so a reference num array shows as
                // "num[,]&".
                text += "&amp;";
            }

            return text;
        }

	}
}
