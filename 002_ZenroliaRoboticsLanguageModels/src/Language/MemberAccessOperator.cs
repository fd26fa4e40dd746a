/*
 * Member access operators, with each symbol held in its Description attribute.
 */
using System.ComponentModel;

namespace Zenrolia.Robotics.Language.Models.Language {
  public enum MemberAccessOperator {
    [Description(".")]
    Dot,

    [Description(":")]
    Colon
  }
}
