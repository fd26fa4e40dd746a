/*
 * A named variable together with its language type.
 */
namespace Zenrolia.Robotics.Language.Models.Types {
	public interface IValVariable : ISymbol {

		#region Properties

		IValType Type { get; }

		#endregion
	}
}
