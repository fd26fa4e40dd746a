/*
 * Visibility of data in the language: public or private.
 */
namespace Zenrolia.Robotics.Language.Models.Types {
  public enum Accessibility {
    Public,
    Private
  }
}
