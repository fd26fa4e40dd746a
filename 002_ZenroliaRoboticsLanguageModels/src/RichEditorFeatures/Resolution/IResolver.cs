/*
 * Resolves a request, meaning an expression within a program context, into a result set.
 */
namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Resolution {
  public interface IResolver {

    #region Methods

    IResolverResultSet Resolve(IResolverRequest request);

    #endregion
  }
}
