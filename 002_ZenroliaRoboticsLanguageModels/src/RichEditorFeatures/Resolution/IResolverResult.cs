/*
 * The common shape of resolver results: the resolved name and its language type.
 */
using System;
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Resolution {
  public interface IResolverResult {

    #region Properties

    string Name { get; }

    IValType Type { get; }

    #endregion
  }
}
