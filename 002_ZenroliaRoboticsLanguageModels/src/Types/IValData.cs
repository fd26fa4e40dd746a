/*
 * A named variable that also carries public or private accessibility.
 */
namespace Zenrolia.Robotics.Language.Models.Types {
  public interface IValData : IValVariable, ISymbol {
    #region Properties

    Accessibility Accessibility { get; }

    #endregion
  }
}
