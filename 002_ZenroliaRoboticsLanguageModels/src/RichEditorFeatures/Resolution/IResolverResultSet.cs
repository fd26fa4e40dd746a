/*
 * A container for the results a resolver returns for one request.
 */
namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Resolution {
  public interface IResolverResultSet {

    #region Properties

    IResolverResultCollection Results { get; }

    #endregion
  }
}
