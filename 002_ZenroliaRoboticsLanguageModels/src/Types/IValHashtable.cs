/*
 * A named hashtable variable that also exposes an NbKeys count.
 */
namespace Zenrolia.Robotics.Language.Models.Types {
  internal interface IValHashtable : IValVariable, ISymbol {

    #region Properties

    int NbKeys { get; }

    #endregion
  }
}
