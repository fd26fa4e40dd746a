/*
 * Two category words, identifier and constant, held as string constants.
 */
namespace Zenrolia.Robotics.Language.Models.Language.Content {
  internal static class StatementContent {
    public const string Identifier = "identifier";
    public const string Constant = "constant";
  }
}
