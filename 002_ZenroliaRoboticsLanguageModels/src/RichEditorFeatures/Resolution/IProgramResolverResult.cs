/*
 * A resolver result for a name that resolved to a program, which the result exposes.
 */
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Resolution {
	public interface IProgramResolverResult : IResolverResult {

		#region Properties

		ValProgram Program { get; }

		#endregion
	}
}
