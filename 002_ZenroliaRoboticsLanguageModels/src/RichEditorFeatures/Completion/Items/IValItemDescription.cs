namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items
{
    /// <summary>
    /// The description shown beside an item of the editor's lists.
    /// </summary>
    internal interface IValItemDescription
    {
    }
}
