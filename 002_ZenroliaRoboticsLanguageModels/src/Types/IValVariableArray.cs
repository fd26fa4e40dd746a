/*
 * An array variable that exposes a read-only list of its sizes.
 */
using System.Collections.Generic;

namespace Zenrolia.Robotics.Language.Models.Types {
  internal interface IValVariableArray : IValVariable, ISymbol {

    #region Properties

    IReadOnlyList<int> Sizes { get; }

    #endregion
  }
}
