/*
 * Modifier flag: none or reference.
 */
namespace Zenrolia.Robotics.Language.Models.Types {
  public enum Modifier {
    None,
    Reference
  }
}
