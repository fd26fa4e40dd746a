/*
 * Builds the parameter-info entry for a program call. The entry's name is the program's
 * identifier. Its HTML description is regenerated on every read, so it follows the IndexParameter
 * kept by the base class and bolds the current parameter. The description shows an
 * accessibility-based glyph, the name with its parenthesized parameter list and, when the program
 * has a description, that text escaped and in green on a new line.
 */
using System.Collections.Generic;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.ParameterInfo.Items.Formatters;
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.ParameterInfo.Items
{
    using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
    using System.Linq;
    using System.Windows;

    internal sealed class ValSignatureProgram : ValSignatureItem
    {
        private readonly ValProgram m_valProgram;

        /// <summary>
        /// A null program gives an empty name, and Description then returns an empty string.
        /// </summary>
        public ValSignatureProgram(ValProgram valProgram)
        : base(valProgram == null ? string.Empty : valProgram.Id.Name)
        {
            m_valProgram = valProgram;
        }

        public override string Description
        {
            // Recomputed on each get, so a changed IndexParameter shows up on the next refresh
            // without rebuilding the item.
            get { return GenerateHtmlDescription(m_valProgram, IndexParameter); }
        }

        public override IEnumerable<ValParameter> Parameters
        {
            get { return m_valProgram.Parameters; }
        }

        private static string GenerateHtmlDescription(ValProgram program, int? currentDisplayParameterIndex)
        {
            if (program == null)
                return string.Empty;

            ProgramParametersFormatterBoldingCurrentParamFormatter programParamsFormatter = new ProgramParametersFormatterBoldingCurrentParamFormatter(program.Parameters.ToList(), currentDisplayParameterIndex, HtmlFormatter);
            ValProgramImageSourceProvider imageSourceProvider = new ValProgramImageSourceProvider(program.Accessibility);

            // The result is the glyph, a space, then one paragraph: the name, " (", the formatted
            // parameters, ")" and the optional description. The description is HTML-escaped before
            // the empty check.
            return HtmlFormatter.Image(imageSourceProvider.ImageName) + " " + HtmlFormatter.Paragraphized(program.Id.Name + " (" + programParamsFormatter.GetFormattedParameters() + ")" + AddDescriptionIfExists(HtmlContentProvider.Escape(program.Description)));
        }

        private static string AddDescriptionIfExists(string description)
        {
            if (!string.IsNullOrEmpty(description))
            {
                return HtmlFormatter.NewLine() + HtmlFormatter.Color(description, System.Windows.Media.Colors.Green);
            }

            return string.Empty;
        }
    }
}
