/*
 * A formatter setting for whether whitespace is cleaned.
 */
namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Formatter {
  public interface IFormatterOptions {

    #region Properties

    bool CleanWhitespaces { get; }

    #endregion
  }
}
