/*
 * Choice of start rule: a whole compilation unit or a single expression.
 */
namespace Zenrolia.Robotics.Language.Models.Language.Grammars {
  public enum ValGrammarRootNonTerminal {
    CompilationUnit,
    Expression
  }
}
