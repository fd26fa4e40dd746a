/*
 * An array type, described by its number of dimensions and its item type.
 */
namespace Zenrolia.Robotics.Language.Models.Types {
  public interface IValArrayType : IValType {

    #region Properties

    int Dimension { get; }

    IValType ItemType { get; }

    #endregion
  }
}
