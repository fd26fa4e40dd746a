/*
 * Result of one parse: the syntax tree root, the errors found and the text snapshot that was
 * parsed, plus a lookup of token text by offset.
 */
using System.Collections.Generic;
using Zenrolia.Robotics.Language.Models.Documents;

namespace Zenrolia.Robotics.Language.Models.Language.Grammars {
  public interface IValParseData {

    #region Properties

    IValAstNode Ast { get; }

    IEnumerable<ValParseError> Errors { get; }

    ITextSnapshot Snapshot { get; }

    #endregion

    #region Methods

    string GetTokenText(int offset);

    #endregion
  }
}
