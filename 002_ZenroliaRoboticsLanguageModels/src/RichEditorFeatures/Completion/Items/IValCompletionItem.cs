/*
 * A completion entry with a name and a description.
 */
namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items {
  public interface IValCompletionItem {

    #region Properties

    string Name { get; }

    string Description { get; }

    #endregion
  }
}
