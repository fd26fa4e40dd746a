/*
 * The base for anything in the language that is known by a name.
 */
namespace Zenrolia.Robotics.Language.Models.Types {
  public interface ISymbol {

    #region Properties

    string Name { get; }

    #endregion
  }
}
