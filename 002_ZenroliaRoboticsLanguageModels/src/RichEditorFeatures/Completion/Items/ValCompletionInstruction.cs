/*
 * Completion entry for an instruction whose description is a fixed signature, not one generated
 * from the instruction. Each type name is blue and the instruction name is bold, and the whole
 * signature is wrapped in a paragraph.
 */
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Images;
using Zenrolia.Robotics.Language.Models.Types;
using System.Windows;
using System.Windows.Media;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items
{
	internal sealed class ValCompletionInstruction : ValCompletionItem
	{
		public ValCompletionInstruction(ValInstruction valInstruction) : base(valInstruction.Name, ItemImage.MethodPublic, GenerateHtmlDescription(valInstruction))
		{
		}

		private static string GenerateHtmlDescription(ValInstruction valInstruction)
		{
			// The case-sensitive comparison gives only exactly "taskCreate" the
			// name/priority/program form. Any other instruction name gets the form with a period,
			// a by-reference bool overrun flag (shown via "&amp;") and a program.
			var htmlDescription = valInstruction.Name.Equals("taskCreate") ?
				HtmlFormatter.Paragraphized(HtmlFormatter.Color("void", Colors.Blue) + " " + HtmlFormatter.Weight(valInstruction.Name, FontWeights.Bold) + " " + HtmlFormatter.Color("string", Colors.Blue) + 
											" sName, " + HtmlFormatter.Color("num", Colors.Blue) + " nPriority, program(...)")
										: HtmlFormatter.Paragraphized(HtmlFormatter.Color("void", Colors.Blue) + " " + HtmlFormatter.Weight(valInstruction.Name, FontWeights.Bold) + " " + HtmlFormatter.Color("string", Colors.Blue) +
											" sName, " + HtmlFormatter.Color("num", Colors.Blue) + " nPeriod, " + HtmlFormatter.Color("bool", Colors.Blue) + "&amp; bOverrun, program(...)");
			return htmlDescription;
		}
	}
}
