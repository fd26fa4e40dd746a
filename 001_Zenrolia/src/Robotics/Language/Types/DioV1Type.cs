/*
 * Mirrors the V0 dio type on the IoV1Type base, with the same lazily created singleton named
 * "dio", the same operator signatures and the same two ways of making a value. The difference is
 * that its values are DioV1 objects. Because both classes use the name "dio", the class, not the
 * name, tells the two apart.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Zenrolia.Robotics.Collections;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Values;

namespace Zenrolia.Robotics.Language.Types
{
	/// <summary>
	/// Defines the structure for the DIO V1 V+ type
	/// </summary>
	[Serializable]
	public sealed class DioV1Type
		: IoV1Type
	{
		/// <summary>
		/// The V+ name of this type
		/// </summary>
		public const string TypeName = "dio";

		#region Instance management

		/// <summary>
		/// Gets the singleton instance of this type
		/// </summary>
		public static DioV1Type Instance { get { return _instance ?? (_instance = new DioV1Type()); } }
		/// <summary>
		/// Null until Instance is first read; then holds the one shared DioV1Type.
		/// </summary>
		private static DioV1Type _instance;

		#endregion

		private DioV1Type() : base(TypeName)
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
				// Built lazily on first read; the entry points at Instance, which is already
				// assigned by then, so no second object is constructed.
				return m_unaryOperators
					??
					(m_unaryOperators =
					new[]
					{
						// bool
						// returns true when the DI is on (1)
						// returns false when the DI is off (0)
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
				// Each operator lists result, left and right types; there are overloads for dio
				// with bool in either order and for two dio values, all returning a boolean, so
				// "true eq d" and "d eq true" both resolve.
				return m_binaryOperators
					??
					(m_binaryOperators =
					new[]
					{
						// =
						// if dx is a bool, true if the DI matches it, false otherwise
						// if dx is a dio, true if all the bits of both DIs match, false otherwise
						// if dx is an int, true if the lower bits matched the int value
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
			// Returns a DioV1 with nothing read from saved data.
			return new DioV1();
		}

		/// <inheritdoc />
		public override Values.Value CreateValue(DataDeserializationContext context)
		{
			var value_result = new DioV1();
			// Reads the saved state into the new DioV1 before handing it back.
			value_result.Deserialize(context);
			return value_result;
		}

		#endregion

		#endregion
	}
}
