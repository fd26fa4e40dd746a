/*
 * Describes the V0 digital I/O type as a lazily created singleton named "dio", built on IoV0Type.
 * Its operator tables let a dio be converted to a boolean and compared with booleans or other dio
 * values, always yielding a boolean. CreateValue returns a DioV0, either empty or filled from
 * saved data through Deserialize.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Zenrolia.Robotics.Collections;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Values;

namespace Zenrolia.Robotics.Language.Types
{
	/// <summary>
	/// Defines the structure for the DIO V0 V+ type
	/// </summary>
	[Serializable]
	public sealed class DioV0Type
		: IoV0Type
	{
		/// <summary>
		/// The V+ name of this type
		/// </summary>
		public const string TypeName = "dio";

		#region Instance management

		/// <summary>
		/// Gets the singleton instance of this type
		/// </summary>
		public static DioV0Type Instance { get { return _instance ?? (_instance = new DioV0Type()); } }
		private static DioV0Type _instance;

		#endregion

		/// <summary>
		/// Private so that Instance is the only way to obtain the type; the name goes to IoV0Type,
		/// and DioV1Type passes the same "dio" name to its own base.
		/// </summary>
		private DioV0Type() : base(TypeName)
		{
		}

		#region AbstractType implementation

		/// <summary>
		/// Gets the unary operators implemented by this type.
		/// </summary>
		public override System.Collections.Generic.IList<UnaryOperator> UnaryOperators
		{
			get
			{
				// The unary operator is named by BooleanType.TypeName, so its text is "bool"; it
				// takes one dio operand and yields a boolean.
				return m_unaryOperators
					??
					(m_unaryOperators =
					new[]
					{
						// bool
						// returns true if state of digital input is on.
						new UnaryOperator(BooleanType.TypeName, BooleanType.Instance, Instance)
					}
					);
			}
		}
		private System.Collections.Generic.IList<UnaryOperator> m_unaryOperators;

		/// <summary>
		/// Gets the binary operators implemented by this type.
		/// </summary>
		public override System.Collections.Generic.IList<BinaryOperator> BinaryOperators
		{
			get
			{
				// Argument order is result, left, right: "d = true" matches the first "="
				// overload, "true = d" the second and "d1 = d2" the third, each giving a boolean;
				// "ne" has entries only for the two mixed dio and bool orders.
				return m_binaryOperators
					??
					(m_binaryOperators =
					new[]
					{
						// =
						// if dx is a bool, true if the DI matches it, false otherwise
						// if dx is a dio, true if all the bits of both DIs match, false otherwise
						// if dx is a int, true if the numeric value of the vector matches the scalar value, false otherwise
						new BinaryOperator("=", BooleanType.Instance, Instance, BooleanType.Instance),
						new BinaryOperator("=", BooleanType.Instance, BooleanType.Instance, Instance),
						new BinaryOperator("=", BooleanType.Instance, Instance, Instance),
								
						// eq
						// Same behavior as "="
						new BinaryOperator("eq", BooleanType.Instance, Instance, BooleanType.Instance),
						new BinaryOperator("eq", BooleanType.Instance, BooleanType.Instance, Instance),
						new BinaryOperator("eq", BooleanType.Instance, Instance, Instance),
								
						// ne
						// Negation of "="
						new BinaryOperator("ne", BooleanType.Instance, Instance, BooleanType.Instance),
						new BinaryOperator("ne", BooleanType.Instance, BooleanType.Instance, Instance)
					}
					);
			}
		}
		private System.Collections.Generic.IList<BinaryOperator> m_binaryOperators;

		#region Instantiation management

		/// <inheritdoc />
		public override Values.Value CreateValue()
		{
			return new DioV0();
		}

		/// <inheritdoc />
		public override Values.Value CreateValue(DataDeserializationContext context)
		{
			var value_result = new DioV0();
			// Deserialize fills the freshly built DioV0 from the context before it is returned.
			value_result.Deserialize(context);
			return value_result;
		}

		#endregion

		#endregion
	}
}
