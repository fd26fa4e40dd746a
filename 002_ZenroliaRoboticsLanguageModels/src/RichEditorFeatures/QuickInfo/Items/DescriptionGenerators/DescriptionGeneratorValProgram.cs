/*
 * Produces quick-info HTML for a program as one paragraph. It holds the name in bold, the
 * parenthesized parameter list, and, when the program has a description, that text in green on a
 * new line. Unlike the parameter-info entry, it has no glyph and no current-parameter
 * highlighting.
 */
using System.Linq;
using System.Windows;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Formatters;
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo.Items.DescriptionGenerators
{
    internal static class DescriptionGeneratorValProgram
    {
        public static string Generate(ValProgram program, HtmlFormatter htmlFormatter)
        {
            ProgramParametersFormatter programParametersFormatter = new ProgramParametersFormatter(program.Parameters.ToList(), htmlFormatter);

            return htmlFormatter.Paragraphized(htmlFormatter.Weight(program.Id.Name, FontWeights.Bold) + " (" + programParametersFormatter.GetFormattedParameters() + ")" + AddDescriptionIfExists(program.Description, htmlFormatter));
        }

        /// <summary>
        /// The empty check runs on the raw description, and escaping happens only when there is
        /// text to show.
        /// </summary>
        private static string AddDescriptionIfExists(string description, HtmlFormatter htmlFormatter)
        {
            if (!string.IsNullOrEmpty(description))
            {
                return htmlFormatter.NewLine() + htmlFormatter.Color(ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation.HtmlContentProvider.Escape(description), System.Windows.Media.Colors.Green);
            }

            return string.Empty;
        }
    }
}
