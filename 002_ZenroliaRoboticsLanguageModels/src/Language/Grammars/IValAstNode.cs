/*
 * Syntax tree node contract that extends the Actipro parsing node with nullable start and end
 * offsets and visitor dispatch, in a void form and a value-returning form.
 */
using ActiproSoftware.Text.Parsing;

namespace Zenrolia.Robotics.Language.Models.Language.Grammars {
  public interface IValAstNode : IAstNode {

    #region Properties

    int? StartOffset { get; }

    int? EndOffset { get; }

    #endregion

    #region Methods

    void Accept(ValSyntaxVisitor visitor);

    T Accept<T>(ValSyntaxVisitor<T> visitor);

    #endregion
  }
}
