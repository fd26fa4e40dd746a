/*
 * Formats a function's parameter list using only the inherited joining and per-parameter
 * formatting, with no behavior of its own.
 */
using System.Collections.Generic;
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Formatters
{
   internal class FunctionParametersColorFormatter: ParametersFormatter
   {
      public FunctionParametersColorFormatter(IReadOnlyList<ValParameter> parameters, HtmlFormatter htmlFormatter) : base(parameters, htmlFormatter) { }
   }
}
