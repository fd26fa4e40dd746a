/*
 * Computes the next line's indentation from the current line's indentation.
 */
namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Indentation {
  internal interface ISnapshotNextLineIndentProvider {

    #region Methods

    int ReturnNextLineIndentation(int currentIndent);

    #endregion
  }
}
