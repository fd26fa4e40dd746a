/*
 * Operators of the language, with each enum member carrying its source symbol in a Description
 * attribute.
 */
using System.ComponentModel;

namespace Zenrolia.Robotics.Language.Models.Language {
  public enum Operator {
    [Description("+")]
    Addition,

    [Description("-")]
    Subtraction,

    [Description("/")]
    Division,

    [Description("*")]
    Multiplication,

    [Description("!")]
    Not,

    [Description("==")]
    IsEqual,

    [Description("!=")]
    Inequals,

    [Description("<")]
    Lower,

    [Description("<=")]
    LowerOrEquals,

    [Description(">")]
    Greater,

    [Description(">=")]
    GreaterOrEquals,

    [Description("%")]
    Modulus,

    /// <summary>
    /// The logical operators are words, not symbols: and, or, xor.
    /// </summary>
    [Description("and")]
    And,

    [Description("or")]
    Or,

    [Description("xor")]
    XOr,

    /// <summary>
    /// A single equals sign means assignment; comparison uses the doubled form on IsEqual.
    /// </summary>
    [Description("=")]
    Assignment
  }
}
