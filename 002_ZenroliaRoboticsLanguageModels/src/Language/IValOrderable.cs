/*
 * An item with a key and a set of orderings that place it relative to others.
 */
using System.Collections.Generic;

namespace Zenrolia.Robotics.Language.Models.Language {
  public interface IValOrderable {

    #region Properties

    string Key { get; }

    IEnumerable<ValOrdering> Orderings { get; }

    #endregion
  }
}
