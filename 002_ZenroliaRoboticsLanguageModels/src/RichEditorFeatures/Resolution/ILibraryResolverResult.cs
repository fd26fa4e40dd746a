/*
 * A resolver result for a name that resolved to a library, which the result exposes.
 */
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Resolution {
	public interface ILibraryResolverResult : IResolverResult {

		#region Properties

		ValLibrary Library { get; }

		#endregion
	}
}
