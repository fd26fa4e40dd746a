/*
 * Spellings of the loop keywords: the for, while and do forms, their closing words, and the to,
 * step and until parts.
 */
namespace Zenrolia.Robotics.Language.Models.Language.Content {
  internal static class IterationKeyword {
    public const string To = "to";
    public const string Step = "step";
    public const string EndFor = "endFor";
    public const string EndWhile = "endWhile";
    public const string Until = "until";
    public const string For = "for";
    public const string Do = "do";
    public const string While = "while";
  }
}
