using sc=System.Collections;
using scg=System.Collections.Generic;
using System.Linq;
using system=System;
using System.Xml.Linq;

namespace Zenrolia.Robotics.Language.Values
{
  /// <summary>
	/// The number container.
	/// </summary>
	[System.Serializable]
	public sealed class Num : Value, system.IConvertible, system.IFormattable
	{
		/// <summary>Gets the value.</summary>
		/// <value>The value.</value>
		public double Value { get { return m_value; } set { if(m_value != value) { m_value = value; Zenrolia.ComponentModel.PropertyHelper.RaisePropertyChanged(this, () => Value); } } }
		/// <summary>
		/// Writing the field directly, as the constructor and Load do, raises no PropertyChanged
		/// event; only the Value setter notifies.
		/// </summary>
		private double m_value;

		/// <summary>The default constructor.</summary>
		public Num() : base(Types.NumType.Instance) { }

		/// <summary>The Factory.</summary>
		/// <param name="value">The value.</param>
		public Num(double value) : base(Types.NumType.Instance)
		{
			m_value = value;
		}

		/// <summary>Reads the given context.</summary>
		/// <param name="context">The context.</param>
		/// <exception cref="T:System.ArgumentNullException">Thrown when one or more required arguments are null.</exception>
		/// <exception cref="T:Zenrolia.Robotics.RoboticsException">Thrown when a Robotics error condition occurs.</exception>
		/// <pdf lang="EN" page="189" section="11.1.78" />
		protected override void Load(Serialization.DataDeserializationContext context)
		{
			if (context == null) throw new system.ArgumentNullException("context");
			switch (context.format)
			{
				case Serialization.DataFormat.DATA_V0:
					var ctxv0 = (Serialization.DataDeserializationContextV0) context;

					// A missing num attribute loads as 0 in both formats.
					m_value = ctxv0.current.ReadDouble("num", 0);
					break;

				case Serialization.DataFormat.DATA_V2:
					var ctxv2 = (Serialization.DataDeserializationContextV2) context;

					m_value = ctxv2.current.ReadDouble("num", 0);
					break;

				default:
					throw new RoboticsException("EXCEPTION_DATA_FORMAT_DESERIALIZATION_FORMAT");
			}
		}

		/// <summary>serialize this object.</summary>
		/// <param name="context">the serialization context.</param>
		/// <exception cref="T:System.ArgumentNullException">Thrown when one or more required arguments are null.</exception>
		/// <exception cref="T:Zenrolia.Robotics.RoboticsException">Thrown when a Robotics error condition occurs.</exception>
		/// <pdf lang="EN" page="189" section="11.1.78" />
		public override void Save(Serialization.DataSerializationContext context)
		{
			if (context == null) throw new system.ArgumentNullException("context");
			switch (context.reason)
			{
				case Serialization.DataSerializationReason.EXPLORER:
				case Serialization.DataSerializationReason.FILE:
					break;

				default:
					throw new RoboticsException("EXCEPTION_DATA_FORMAT_SERIALIZATION_REASON");
			}
			switch (context.format)
			{
				case Serialization.DataFormat.DATA_V0:
					var ctxv0 = (Serialization.DataSerializationContextV0) context;
					// The existing attributes are copied before removal, so num ends up first
					// among the element's attributes and the others keep their relative order
					// after it.
					var attributes = ctxv0.current.Attributes().ToList();

					//remove all attributes
					ctxv0.current.RemoveAttributes();

					ctxv0.current.AddWriteDouble("num", Value);

					//restore all attributes
					ctxv0.current.Add(attributes);
					break;

				case Serialization.DataFormat.DATA_V2:
					var ctxv2 = (Serialization.DataSerializationContextV2) context;

					// The value 0.0 is passed as the default for the V2 num attribute, matching
					// the 0 that Load falls back to when it is absent.
					ctxv2.current.AddWriteDouble("num", Value, 0.0);
					break;

				default:
					throw new RoboticsException("EXCEPTION_DATA_FORMAT_SERIALIZATION_FORMAT");
			}
			// Base data is saved after num in both formats, so num is written before anything the
			// base adds.
			base.Save(context);
		}

		#region IConvertible Members

		/// <summary>Gets the TypeCode equivalent to this Value.</summary>
		/// <returns>The TypeCode equivalent to this Value.</returns>
		public system.TypeCode GetTypeCode()
		{
			return m_value.GetTypeCode();
		}

		/// <summary>Returns a Boolean value equivalent to this object.</summary>
		/// <param name="provider">
		/// An object that supplies culture-specific formatting information.
		/// </param>
		/// <returns>A Boolean value equivalent to this object.</returns>
		/// <exception cref="T:System.InvalidCastException">
		/// The value of this object cannot be represented as a Boolean value.
		/// </exception>
		bool system.IConvertible.ToBoolean(system.IFormatProvider provider)
		{
			// All IConvertible members forward to the double, so each conversion follows double
			// rules; for example, ToInt32 rounds 2.5 to 2 (to even), and out-of-range values throw
			// OverflowException.
			return ((system.IConvertible) m_value).ToBoolean(provider);
		}

		/// <summary>Returns an 8-bit unsigned integer equivalent to this Value.</summary>
		/// <param name="provider">
		/// An object that supplies culture-specific formatting information.
		/// </param>
		/// <returns>An 8-bit unsigned integer equivalent to this Value.</returns>
		/// <exception cref="T:System.InvalidCastException">
		/// The value of this Value cannot be represented as a value of
		/// this type.
		/// </exception>
		/// <exception cref="T:System.OverflowException">
		/// The value of this Value is not within the range of the target
		/// type.
		/// </exception>
		byte system.IConvertible.ToByte(system.IFormatProvider provider)
		{
			return ((system.IConvertible) m_value).ToByte(provider);
		}

		/// <summary>
		/// Returns the specified number object converted to Char, if possible.
		/// </summary>
		/// <param name="provider">
		/// An object that supplies culture-specific formatting information.
		/// </param>
		/// <returns>A Char containing the value of the specified number object.</returns>
		/// <exception cref="T:System.InvalidCastException">
		/// The value of this Value cannot be represented as a value of
		/// this type.
		/// </exception>
		/// <exception cref="T:System.OverflowException">
		/// The value of this Value is not within the range of the target
		/// type.
		/// </exception>
		char system.IConvertible.ToChar(system.IFormatProvider provider)
		{
			return ((system.IConvertible) m_value).ToChar(provider);
		}

		/// <summary>
		/// Returns the specified number object converted to DateTime, if
		/// possible.
		/// </summary>
		/// <param name="provider">
		/// An object that supplies culture-specific formatting information.
		/// </param>
		/// <returns>
		/// A DateTime containing the value of the specified number object.
		/// </returns>
		/// <exception cref="T:System.InvalidCastException">
		/// The value of this Value cannot be represented as a value of
		/// this type.
		/// </exception>
		/// <exception cref="T:System.OverflowException">
		/// The value of this Value is not within the range of the target
		/// type.
		/// </exception>
		system.DateTime system.IConvertible.ToDateTime(system.IFormatProvider provider)
		{
			// Double's own IConvertible implementation throws InvalidCastException for DateTime,
			// so this conversion always fails.
			return ((system.IConvertible) m_value).ToDateTime(provider);
		}

		/// <summary>
		/// Returns the specified number object converted to Decimal, if
		/// possible.
		/// </summary>
		/// <param name="provider">
		/// An object that supplies culture-specific formatting information.
		/// </param>
		/// <returns>A Decimal containing the value of the specified number object.</returns>
		/// <exception cref="T:System.InvalidCastException">
		/// The value of this Value cannot be represented as a value of
		/// this type.
		/// </exception>
		/// <exception cref="T:System.OverflowException">
		/// The value of this Value is not within the range of the target
		/// type.
		/// </exception>
		decimal system.IConvertible.ToDecimal(system.IFormatProvider provider)
		{
			return ((system.IConvertible) m_value).ToDecimal(provider);
		}

		/// <summary>
		/// Returns the specified number object converted to Double, if possible.
		/// </summary>
		/// <param name="provider">
		/// An object that supplies culture-specific formatting information.
		/// </param>
		/// <returns>A Double containing the value of the specified number object.</returns>
		/// <exception cref="T:System.InvalidCastException">
		/// The value of this Value cannot be represented as a value of
		/// this type.
		/// </exception>
		/// <exception cref="T:System.OverflowException">
		/// The value of this Value is not within the range of the target
		/// type.
		/// </exception>
		double system.IConvertible.ToDouble(system.IFormatProvider provider)
		{
			return m_value;
		}

		/// <summary>
		/// Returns the specified number object converted to Int16, if
		/// possible.
		/// </summary>
		/// <param name="provider">
		/// An object that supplies culture-specific formatting information.
		/// </param>
		/// <returns>An Int16 containing the value of the specified number object.</returns>
		/// <exception cref="T:System.InvalidCastException">
		/// The value of this Value cannot be represented as a value of
		/// this type.
		/// </exception>
		/// <exception cref="T:System.OverflowException">
		/// The value of this Value is not within the range of the target
		/// type.
		/// </exception>
		short system.IConvertible.ToInt16(system.IFormatProvider provider)
		{
			return ((system.IConvertible) m_value).ToInt16(provider);
		}

		/// <summary>
		/// Returns the specified number object converted to Int32, if
		/// possible.
		/// </summary>
		/// <param name="provider">
		/// An object that supplies culture-specific formatting information.
		/// </param>
		/// <returns>An Int32 containing the value of the specified number object.</returns>
		/// <exception cref="T:System.InvalidCastException">
		/// The value of this Value cannot be represented as a value of
		/// this type.
		/// </exception>
		/// <exception cref="T:System.OverflowException">
		/// The value of this Value is not within the range of the target
		/// type.
		/// </exception>
		int system.IConvertible.ToInt32(system.IFormatProvider provider)
		{
			return ((system.IConvertible) m_value).ToInt32(provider);
		}

		/// <summary>
		/// Returns the specified number object converted to Int64, if
		/// possible.
		/// </summary>
		/// <param name="provider">
		/// An object that supplies culture-specific formatting information.
		/// </param>
		/// <returns>An Int64 containing the value of the specified number object.</returns>
		/// <exception cref="T:System.InvalidCastException">
		/// The value of this Value cannot be represented as a value of
		/// this type.
		/// </exception>
		/// <exception cref="T:System.OverflowException">
		/// The value of this Value is not within the range of the target
		/// type.
		/// </exception>
		long system.IConvertible.ToInt64(system.IFormatProvider provider)
		{
			return ((system.IConvertible) m_value).ToInt64(provider);
		}

		/// <summary>
		/// Returns the specified number object converted to SByte, if
		/// possible.
		/// </summary>
		/// <param name="provider">
		/// An object that supplies culture-specific formatting information.
		/// </param>
		/// <returns>An SByte containing the value of the specified number object.</returns>
		/// <exception cref="T:System.InvalidCastException">
		/// The value of this Value cannot be represented as a value of
		/// this type.
		/// </exception>
		/// <exception cref="T:System.OverflowException">
		/// The value of this Value is not within the range of the target
		/// type.
		/// </exception>
		sbyte system.IConvertible.ToSByte(system.IFormatProvider provider)
		{
			return ((system.IConvertible) m_value).ToSByte(provider);
		}

		/// <summary>
		/// Returns the specified number object converted to Single, if
		/// possible.
		/// </summary>
		/// <param name="provider">
		/// An object that supplies culture-specific formatting information.
		/// </param>
		/// <returns>A Single containing the value of the specified number object.</returns>
		/// <exception cref="T:System.InvalidCastException">
		/// The value of this Value cannot be represented as a value of
		/// this type.
		/// </exception>
		/// <exception cref="T:System.OverflowException">
		/// The value of this Value is not within the range of the target
		/// type.
		/// </exception>
		float system.IConvertible.ToSingle(system.IFormatProvider provider)
		{
			return ((system.IConvertible) m_value).ToSingle(provider);
		}

		/// <summary>
		/// Returns the specified number object converted to String, if
		/// possible.
		/// </summary>
		/// <param name="provider">
		/// An object that supplies culture-specific formatting information.
		/// </param>
		/// <returns>A String containing the value of the specified number object.</returns>
		/// <exception cref="T:System.InvalidCastException">
		/// The value of this Value cannot be represented as a value of
		/// this type.
		/// </exception>
		/// <exception cref="T:System.OverflowException">
		/// The value of this Value is not within the range of the target
		/// type.
		/// </exception>
		string system.IConvertible.ToString(system.IFormatProvider provider)
		{
			return ((system.IConvertible) m_value).ToString(provider);
		}

		/// <summary>
		/// Returns the specified number converted to the specified type, if
		/// possible.
		/// </summary>
		/// <param name="conversionType">The desired type.</param>
		/// <param name="provider">
		/// An object that supplies culture-specific formatting information.
		/// </param>
		/// <returns>
		/// An instance of type conversionType with a value equivalent to the
		/// specified number object.
		/// </returns>
		/// <exception cref="T:System.ArgumentNullException">
		/// The conversionType parameter is null.
		/// </exception>
		/// <exception cref="T:System.InvalidCastException">
		/// The value of this Value cannot be represented as a value of
		/// this type.
		/// </exception>
		/// <exception cref="T:System.OverflowException">
		/// The value of this Value is not within the range of the requested
		/// type.
		/// </exception>
		object system.IConvertible.ToType(system.Type conversionType, system.IFormatProvider provider)
		{
			// A request for Num or Value returns this same instance, not a copy; every other type
			// is converted from the double.
			return conversionType == typeof(Num) ? this : conversionType == typeof(Value) ? this : ((system.IConvertible) m_value).ToType(conversionType, provider);
		}

		/// <summary>
		/// Returns the specified number object converted to UInt16, if
		/// possible.
		/// </summary>
		/// <param name="provider">
		/// An object that supplies culture-specific formatting information.
		/// </param>
		/// <returns>A UInt16 containing the value of the specified number object.</returns>
		/// <exception cref="T:System.InvalidCastException">
		/// The value of this Value cannot be represented as a value of
		/// this type.
		/// </exception>
		/// <exception cref="T:System.OverflowException">
		/// The value of this Value is not within the range of the target
		/// type.
		/// </exception>
		ushort system.IConvertible.ToUInt16(system.IFormatProvider provider)
		{
			return ((system.IConvertible) m_value).ToUInt16(provider);
		}

		/// <summary>
		/// Returns the specified number object converted to UInt32, if
		/// possible.
		/// </summary>
		/// <param name="provider">
		/// An object that supplies culture-specific formatting information.
		/// </param>
		/// <returns>A UInt32 containing the value of the specified number object.</returns>
		/// <exception cref="T:System.InvalidCastException">
		/// The value of this Value cannot be represented as a value of
		/// this type.
		/// </exception>
		/// <exception cref="T:System.OverflowException">
		/// The value of this Value is not within the range of the target
		/// type.
		/// </exception>
		uint system.IConvertible.ToUInt32(system.IFormatProvider provider)
		{
			return ((system.IConvertible) m_value).ToUInt32(provider);
		}

		/// <summary>
		/// Returns the specified number object converted to UInt64, if
		/// possible.
		/// </summary>
		/// <param name="provider">
		/// An object that supplies culture-specific formatting information.
		/// </param>
		/// <returns>A UInt64 containing the value of the specified number object.</returns>
		/// <exception cref="T:System.InvalidCastException">
		/// The value of this Value cannot be represented as a value of
		/// this type.
		/// </exception>
		/// <exception cref="T:System.OverflowException">
		/// The value of this Value is not within the range of the target
		/// type.
		/// </exception>
		ulong system.IConvertible.ToUInt64(system.IFormatProvider provider)
		{
			return ((system.IConvertible) m_value).ToUInt64(provider);
		}

		#endregion
		/// <returns>The string representation of the value of this instance.</returns>
		/// <pdf lang="EN" page="151" section="9.4.2" />
		/// <pdf lang="EN" page="189" section="11.1.78" />
		/// <pdf lang="EN" page="192" section="11.2.5.2" />
		public override string ToString()
		{
			// The invariant culture gives a culture-independent result; for example, 1.5 becomes
			// "1.5" even where the decimal separator is a comma.
			return m_value.ToString(system.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Converts the numeric value of this instance to its equivalent
		/// string representation using the specified culture-specific format
		/// information.
		/// </summary>
		/// <param name="provider">
		/// An <see cref="T:System.IFormatProvider"/> that supplies
		/// culture-specific formatting information:
		/// </param>
		/// <returns>
		/// The string representation of the value of this instance, as
		/// specified by provider.
		/// </returns>
		/// <pdf lang="EN" page="192" section="11.2.5.2" />
		public string ToString(system.IFormatProvider provider)
		{
			// The result depends on the provider; when it is null, the current culture is used.
			return m_value.ToString(provider);
		}

		/// <summary>
		/// Converts the numeric value of this Value to its equivalent string
		/// representation, using the specified format and culture-specific
		/// format information.
		/// </summary>
		/// <param name="format">
		/// A format specification (see <see cref="System.Globalization.NumberFormatInfo"/>
		/// and <see
		/// cref="System.Globalization.NumberStyles"/>).
		/// </param>
		/// <param name="provider">
		/// An <see cref="T:System.IFormatProvider"/> that supplies
		/// culture-specific formatting information:
		/// </param>
		/// <returns>
		/// The string representation of the value of this instance, as
		/// specified by provider.
		/// </returns>
		/// <pdf lang="EN" page="192" section="11.2.5.2" />
		public string ToString(string format, system.IFormatProvider provider)
		{
			return m_value.ToString(format, provider);
		}

		/// <summary>clone this <see cref="T:Zenrolia.Robotics.Values.Value"/>.</summary>
		/// <returns>the clone of this Value.</returns>
		/// <pdf lang="EN" page="156" section="9.8">Value Management</pdf>
		public override Value Clone()
		{
			// Only the number is copied into the clone; it is built with the Num type and has no
			// property listeners.
			return new Num(m_value);
		}
		/// <pdf lang="EN" page="168" section="10.10">visitor description</pdf>
		public override void Accept(IValueVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
