/*
 * Input to a resolver: the expression to resolve and the program context it is read in.
 */
using Zenrolia.Robotics.Language.Models.ContentProvider;
using Zenrolia.Robotics.Language.Models.Language;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Resolution {
  public interface IResolverRequest {

    #region Properties

    IProgramContext Context { get; }

    Expression Expression { get; }

    #endregion
  }
}
