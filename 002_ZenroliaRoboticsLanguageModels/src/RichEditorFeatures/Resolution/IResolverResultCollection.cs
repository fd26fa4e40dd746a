using System.Collections.Generic;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Resolution {
  /// <summary>
  /// The results a resolver found for one request, in the order it found them.
  /// </summary>
  public interface IResolverResultCollection : IReadOnlyList<IResolverResult> {
  }
}
