/*
 * A named function with its return type and its parameter list.
 */
using System.Collections.Generic;

namespace Zenrolia.Robotics.Language.Models.Types {
	public interface IValFunction : ISymbol {

		#region Properties

		IValType ReturnType { get; }

    IEnumerable<ValParameter> Parameters { get; }

    #endregion
	}
}
