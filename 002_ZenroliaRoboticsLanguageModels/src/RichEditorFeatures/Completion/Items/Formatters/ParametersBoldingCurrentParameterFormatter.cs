/*
 * Renders a parameter list as one HTML string. Each parameter goes through FormatParameterInColor,
 * which is virtual, so a subclass's override applies. The results are joined with ", ", and the
 * entry at the current index is wrapped in a bold span.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Formatters
{
	internal abstract class ParametersBoldingCurrentParameterFormatter : ParameterFormatter
	{
		protected readonly HtmlFormatter m_htmlFormatter;
		private readonly IReadOnlyList<ValParameter> m_parameters;
		private readonly int? m_currentParameterIndex;

		protected ParametersBoldingCurrentParameterFormatter(
			IReadOnlyList<ValParameter> parameters,
			int? currentParameterIndex,
			HtmlFormatter htmlFormatter) : base(htmlFormatter)
		{
			m_parameters = parameters ?? throw new System.ArgumentNullException(nameof(parameters));
			m_currentParameterIndex = currentParameterIndex;
			m_htmlFormatter = htmlFormatter ?? throw new System.ArgumentNullException(nameof(htmlFormatter));
		}

		public string GetFormattedParameters()
		{
			// The position is compared with the nullable index. A null index, or one outside the
			// list, bolds nothing. With three parameters and index 1, only the second is wrapped
			// in the bold span.
			var finalParameters = m_parameters.Select(FormatParameterInColor)
				.Select((o, i) => i == m_currentParameterIndex ? m_htmlFormatter.Weight(o, FontWeights.Bold): o);
			return string.Join(", ", finalParameters);
		}

	}
}
