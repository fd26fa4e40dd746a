/*
 * Completion entry for a keyword: the name with the keyword icon and no description.
 */
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Images;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items
{
    internal sealed class ValCompletionKeyword : ValCompletionItem
    {
        public ValCompletionKeyword(string name) : base(name, ItemImage.Keyword)
        {
        }
    }
}
