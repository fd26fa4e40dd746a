/*
 * Formats program parameters by appending a space and the parameter's Name to the base formatting.
 * Each entry in the joined list therefore reads as the base text followed by the name.
 */
using System.Collections.Generic;
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Formatters
{
   internal class ProgramParametersFormatter : ParametersFormatter
   {
      public ProgramParametersFormatter(IReadOnlyList<ValParameter> parameters, HtmlFormatter htmlFormatter) : base(parameters, htmlFormatter) { }

      public override string FormatParameterInColor(ValParameter valParameter)
      {
         return base.FormatParameterInColor(valParameter) + " " + valParameter.Name;
      }
   }
}
