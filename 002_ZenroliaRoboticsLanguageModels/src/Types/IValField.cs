/*
 * A named field of a type, together with the field's own type.
 */
namespace Zenrolia.Robotics.Language.Models.Types {
	public interface IValField : ISymbol {

		#region Properties

		IValType Type { get; }

		#endregion
	}
}
