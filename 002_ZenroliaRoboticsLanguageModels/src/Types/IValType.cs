/*
 * Describes a language type: its name, base type, whether it is abstract, the kinematics it
 * supports, its fields, methods, and unary and binary operators. It also checks whether it
 * converts to another type within a program context.
 */
using System.Collections.Generic;
using Zenrolia.Robotics.Language.Models.ContentProvider;
using Zenrolia.Robotics.Language.Services;

namespace Zenrolia.Robotics.Language.Models.Types {
	public interface IValType {

		#region Properties

		string Name { get; }

    IList<Kinematic> Kinematics { get; }

    IValType BaseType { get; }

    bool IsAbstract { get; }

    IEnumerable<IValField> Fields { get; }

    IEnumerable<IValFunction> Methods { get; }

    IEnumerable<ValUnaryOperator> UnaryOperators { get; }

    IEnumerable<ValBinaryOperator> BinaryOperators { get; }
    #endregion

    #region Methods

    bool CanConvertTo(IProgramContext programContext, IValType type);

		#endregion
	}
}
