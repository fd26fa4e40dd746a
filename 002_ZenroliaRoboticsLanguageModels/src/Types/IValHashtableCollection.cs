/*
 * A collection whose values are read by a string key.
 */
namespace Zenrolia.Robotics.Language.Models.Types {
  public interface IValHashtableCollection : IValCollection {

    #region Properties

    IValValue this[string key] { get; }

    #endregion
  }
}
