/*
 * Completion entry for an operator: the name with the operator icon and no description.
 */
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Images;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items
{
	internal sealed class ValCompletionOperator : ValCompletionItem
	{
		public ValCompletionOperator(string name) : base(name, ItemImage.Operator)
		{
		}
	}
}
