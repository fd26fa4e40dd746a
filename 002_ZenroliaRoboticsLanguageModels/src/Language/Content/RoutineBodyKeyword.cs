/*
 * Spellings of the keywords that open, return from and close a routine body.
 */
namespace Zenrolia.Robotics.Language.Models.Language.Content {
  internal static class RoutineBodyKeyword {
    public const string Begin = "begin";
    public const string Return = "return";
    public const string End = "end";
  }
}
