/*
 * A resolver result for a name that resolved to a function, which the result exposes.
 */
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Resolution {
	public interface IFunctionResolverResult : IResolverResult {

		#region Properties

		IValFunction Function { get; }

		#endregion
	}
}
