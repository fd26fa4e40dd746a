/*
 * A resolver result for a name that resolved to a variable, which the result exposes.
 */
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Resolution {
	public interface IVariableResolverResult : IResolverResult {

		#region Properties

		IValVariable Variable { get; }

		#endregion
	}
}
