/*
 * Contract for objects that yield a symbol when given a program context to look it up in.
 */
using Zenrolia.Robotics.Language.Models.ContentProvider;
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.Language.Extended {
  internal interface ISymbolProvider {

    #region Methods

    ISymbol GetSymbol(IProgramContext programContext);

    #endregion
  }
}
