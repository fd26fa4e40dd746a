/*
 * Spellings of the if and switch keywords, along with their branch, break and closing words.
 */
namespace Zenrolia.Robotics.Language.Models.Language.Content {
  internal static class SelectionKeyword {
    public const string Break = "break";
    public const string Case = "case";
    /// <summary>
    /// The constant's name differs from its spelling, which is the word default.
    /// </summary>
    public const string DefaultCase = "default";
    public const string EndSwitch = "endSwitch";
    public const string Else = "else";
    public const string ElseIf = "elseIf";
    public const string EndIf = "endIf";
    public const string If = "if";
    public const string Switch = "switch";
  }
}
