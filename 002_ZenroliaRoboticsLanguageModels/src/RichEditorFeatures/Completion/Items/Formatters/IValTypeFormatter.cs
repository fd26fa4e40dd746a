/*
 * Produces display text for a type and for that type's collection form.
 */
namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Formatters {
  internal interface IValTypeFormatter {

    #region Methods

    string GetTypeDescription();

    string GetCollectionDescription();

    #endregion
  }
}
