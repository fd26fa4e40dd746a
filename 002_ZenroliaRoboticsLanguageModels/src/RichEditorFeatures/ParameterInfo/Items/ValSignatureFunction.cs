/*
 * Signature entry for a single function in the parameter info popup. Its parameters come straight
 * from the function. Its HTML description is rebuilt on every read from the return type, name and
 * parameters, with IndexParameter handed to the formatter so the parameter being typed can be
 * marked.
 */
using System.Collections.Generic;
using System.Linq;

using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Formatters;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Images;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.ParameterInfo.Items.Formatters;
using Zenrolia.Robotics.Language.Models.Types;

using ValParameter = Zenrolia.Robotics.Language.Models.Types.ValParameter;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.ParameterInfo.Items
{
    internal sealed class ValSignatureFunction : ValSignatureItem
    {
        private readonly IValFunction m_function;

        /// <summary>
        /// Computed on each access, so a changed IndexParameter shows up in the next description
        /// that is read.
        /// </summary>
        public override string Description => GenerateHtmlDescription();

        public override IEnumerable<ValParameter> Parameters => m_function.Parameters;

        public ValSignatureFunction(IValFunction function)
          : base(function.Name)
        {
            m_function = function;
        }

        private string GenerateHtmlDescription()
        {
            // With no return type there is no prefix; otherwise the blue type is followed by a
            // space before the name.
            var returnType = m_function.ReturnType != null
              ? $"{HtmlFormatter.Instance.Color(m_function.ReturnType.ToString(), System.Windows.Media.Colors.Blue)} "
              : string.Empty;

            var paramFormatter = new FunctionParametersColorBoldingCurrentParamFormatter(
                    m_function.Parameters.ToList(),
                    IndexParameter,
                    HtmlFormatter.Instance);

            // The method icon comes first, then return type, name and parameter list in one
            // paragraph.
            return HtmlFormatter.Instance.Image(ItemImage.MethodPublic.ToString()) + " " +

                   HtmlFormatter.Instance.Paragraphized(returnType + m_function.Name + $" ({paramFormatter.GetFormattedParameters()})");
        }
    }
}
