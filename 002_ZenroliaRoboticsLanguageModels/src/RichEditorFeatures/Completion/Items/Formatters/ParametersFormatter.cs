/*
 * Joins a stored list of parameters into one comma-separated string. Each parameter goes through
 * the inherited FormatParameterInColor, which subclasses can override to change how a single entry
 * looks while keeping the joining logic here.
 */
using System.Collections.Generic;
using System.Linq;
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Formatters
{
   internal abstract class ParametersFormatter : ParameterFormatter
   {
      private readonly IReadOnlyList<ValParameter> m_parameters;

      protected ParametersFormatter(IReadOnlyList<ValParameter> parameters, HtmlFormatter htmlFormatter) : base(htmlFormatter)
      {
         m_parameters = parameters;
      }

      public string GetFormattedParameters()
      {
         var parametersTxt = string.Empty;
         // An empty list returns the empty string, and this guard also keeps the last-element read
         // below from using index -1.
         if (m_parameters.Any())
         {
            // Every parameter but the last is followed by ", ". For parameters a, b and c this
            // builds "A, B, " and then appends the last one bare, giving "A, B, C", where each
            // letter stands for that parameter's formatted text.
            for (var i = 0; i < m_parameters.Count - 1; i++)
            {
               var parameter = m_parameters[i];
               parametersTxt = parametersTxt + FormatParameterInColor(parameter) + ", ";
            }

            var lastParameter = m_parameters[m_parameters.Count - 1];
            parametersTxt += FormatParameterInColor(lastParameter);
         }

         return parametersTxt;
      }
   }
}
