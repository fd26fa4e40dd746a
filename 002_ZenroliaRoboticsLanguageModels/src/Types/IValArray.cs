/*
 * An array collection whose values are read with a list of integer indices.
 */
using System.Collections.Generic;

namespace Zenrolia.Robotics.Language.Models.Types {
  public interface IValArray : IValCollection {

    #region Properties

    IValValue this[IList<int> indices] { get; }

    #endregion
  }
}
