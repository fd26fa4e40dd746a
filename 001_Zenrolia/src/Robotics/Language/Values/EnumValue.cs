using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using Zenrolia.ComponentModel;
using Zenrolia.Robotics.Language.Types;

namespace Zenrolia.Robotics.Language.Values
{
	/// <summary>
	/// Base class for enumerations.
	/// </summary>
	[Serializable]
	public abstract class EnumValue: Value, IConvertible
	{
		#region Properties

		/// <summary>
		/// m_value is the current value; m_defaultValue is fixed at construction and never changes.
		/// </summary>
		private Enum m_value;
		private readonly Enum m_defaultValue;

		/// <summary>
		/// Gets the value.
		/// </summary>
		/// <value>The value.</value>
		public Enum Value
		{
			get
			{
				return m_value;
			}

			protected set
			{
				// Equals on boxed enums compares both the enum type and the number. Only a real
				// change raises PropertyChanged, so assigning the same value is silent.
				if (!Equals(m_value, value))
				{
					m_value = value;
					PropertyHelper.RaisePropertyChanged(this, () => Value);
				}
			}
		}

		/// <summary>
		/// Gets the default value.
		/// </summary>
		/// <value>The default value.</value>
		public Enum DefaultValue
		{
			get
			{
				return m_defaultValue;
			}
		}
		#endregion

		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="EnumValue"/> class.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <param name="defaultValue">The default value.</param>
		protected EnumValue(EnumType type, Enum defaultValue)
			: base(type)
		{
			// A new value starts equal to its default.
			m_value = defaultValue;
			m_defaultValue = defaultValue;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EnumValue" /> class.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <exception cref="ArgumentNullException"><paramref name="value" /> is <see langword="null" />.</exception>
		protected EnumValue(EnumValue value)
			: base(value?.Type)
		{
			if (value == null)
			{
				throw new ArgumentNullException(Zenrolia.Robotics.UserMessages.GetMessage(33191));
			}

			// A copy takes both the current and the default value of the source.
			m_value = value.Value;
			m_defaultValue = value.DefaultValue;
		}
		#endregion

		#region IConvertible Members

		/// <summary>
		/// Returns the <see cref="T:System.TypeCode"></see> for this instance.
		/// </summary>
		/// <returns>
		/// The enumerated constant that is the <see cref="T:System.TypeCode"></see> of the class or value type that implements this interface.
		/// </returns>
		public TypeCode GetTypeCode()
		{
			// Reports the underlying integer type of the enum, for example Int32 for an int-backed
			// enum, not Object.
			return m_value.GetTypeCode();
		}

		/// <summary>
		/// Converts the value of this instance to an equivalent Boolean value using the specified culture-specific formatting information.
		/// </summary>
		/// <param name="provider">An <see cref="T:System.IFormatProvider"></see> interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>
		/// A Boolean value equivalent to the value of this instance.
		/// </returns>
		bool IConvertible.ToBoolean(IFormatProvider provider)
		{
			// Each explicit IConvertible member forwards to a protected virtual method, so a
			// derived value can change one conversion without reimplementing the interface.
			return ToBoolean(provider);
		}

		/// <summary>
		/// Converts the value of this instance to an equivalent Boolean value using the specified culture-specific formatting information.
		/// </summary>
		/// <param name="provider">An <see cref="T:System.IFormatProvider"></see> interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>
		/// A Boolean value equivalent to the value of this instance.
		/// </returns>
		protected virtual bool ToBoolean(IFormatProvider provider)
		{
			// Converts the underlying number: zero gives false and any other number gives true.
			return ((IConvertible)m_value).ToBoolean(provider);
		}

		/// <summary>
		/// Converts the value of this instance to an equivalent 8-bit unsigned integer using the specified culture-specific formatting information.
		/// </summary>
		/// <param name="provider">An <see cref="T:System.IFormatProvider"></see> interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>
		/// An 8-bit unsigned integer equivalent to the value of this instance.
		/// </returns>
		byte IConvertible.ToByte(IFormatProvider provider)
		{
			return ToByte(provider);
		}

		/// <summary>
		/// Converts the value of this instance to an equivalent 8-bit unsigned integer using the specified culture-specific formatting information.
		/// </summary>
		/// <param name="provider">An <see cref="T:System.IFormatProvider"></see> interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>
		/// An 8-bit unsigned integer equivalent to the value of this instance.
		/// </returns>
		protected virtual byte ToByte(IFormatProvider provider)
		{
			// Throws OverflowException when the underlying number does not fit, for example 300 or
			// -1.
			return ((IConvertible)m_value).ToByte(provider);
		}

		/// <summary>
		/// Converts the value of this instance to an equivalent Unicode character using the specified culture-specific formatting information.
		/// </summary>
		/// <param name="provider">An <see cref="T:System.IFormatProvider"></see> interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>
		/// A Unicode character equivalent to the value of this instance.
		/// </returns>
		char IConvertible.ToChar(IFormatProvider provider)
		{
			return ToChar(provider);
		}

		/// <summary>
		/// Converts the value of this instance to an equivalent Unicode character using the specified culture-specific formatting information.
		/// </summary>
		/// <param name="provider">An <see cref="T:System.IFormatProvider"></see> interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>
		/// A Unicode character equivalent to the value of this instance.
		/// </returns>
		protected virtual char ToChar(IFormatProvider provider)
		{
			// Converts the underlying number to a character, so out-of-range numbers throw
			// OverflowException.
			return ((IConvertible)m_value).ToChar(provider);
		}

		/// <summary>
		/// Converts the value of this instance to an equivalent <see cref="T:System.DateTime"></see> using the specified culture-specific formatting information.
		/// </summary>
		/// <param name="provider">An <see cref="T:System.IFormatProvider"></see> interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>
		/// A <see cref="T:System.DateTime"></see> instance equivalent to the value of this instance.
		/// </returns>
		DateTime IConvertible.ToDateTime(IFormatProvider provider)
		{
			return ToDateTime(provider);
		}

		/// <summary>
		/// Converts the value of this instance to an equivalent <see cref="T:System.DateTime"></see> using the specified culture-specific formatting information.
		/// </summary>
		/// <param name="provider">An <see cref="T:System.IFormatProvider"></see> interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>
		/// A <see cref="T:System.DateTime"></see> instance equivalent to the value of this instance.
		/// </returns>
		protected virtual DateTime ToDateTime(IFormatProvider provider)
		{
			// Enum values have no date conversion, so this throws InvalidCastException unless a
			// derived class overrides it.
			return ((IConvertible)m_value).ToDateTime(provider);
		}

		/// <summary>
		/// Converts the value of this instance to an equivalent <see cref="T:System.Decimal"></see> number using the specified culture-specific formatting information.
		/// </summary>
		/// <param name="provider">An <see cref="T:System.IFormatProvider"></see> interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>
		/// A <see cref="T:System.Decimal"></see> number equivalent to the value of this instance.
		/// </returns>
		decimal IConvertible.ToDecimal(IFormatProvider provider)
		{
			return ToDecimal(provider);
		}

		/// <summary>
		/// Converts the value of this instance to an equivalent <see cref="T:System.Decimal"></see> number using the specified culture-specific formatting information.
		/// </summary>
		/// <param name="provider">An <see cref="T:System.IFormatProvider"></see> interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>
		/// A <see cref="T:System.Decimal"></see> number equivalent to the value of this instance.
		/// </returns>
		protected virtual decimal ToDecimal(IFormatProvider provider)
		{
			// Exact for every enum underlying type.
			return ((IConvertible)m_value).ToDecimal(provider);
		}

		/// <summary>
		/// Converts the value of this instance to an equivalent double-precision floating point number using the specified culture-specific formatting information.
		/// </summary>
		/// <param name="provider">An <see cref="T:System.IFormatProvider"></see> interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>
		/// A double-precision floating point number equivalent to the value of this instance.
		/// </returns>
		double IConvertible.ToDouble(IFormatProvider provider)
		{
			return ToDouble(provider);
		}

		/// <summary>
		/// Converts the value of this instance to an equivalent double-precision floating point number using the specified culture-specific formatting information.
		/// </summary>
		/// <param name="provider">An <see cref="T:System.IFormatProvider"></see> interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>
		/// A double-precision floating point number equivalent to the value of this instance.
		/// </returns>
		protected virtual double ToDouble(IFormatProvider provider)
		{
			// Exact for every enum underlying type.
			return ((IConvertible)m_value).ToDouble(provider);
		}

		/// <summary>
		/// Converts the value of this instance to an equivalent 16-bit signed integer using the specified culture-specific formatting information.
		/// </summary>
		/// <param name="provider">An <see cref="T:System.IFormatProvider"></see> interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>
		/// An 16-bit signed integer equivalent to the value of this instance.
		/// </returns>
		short IConvertible.ToInt16(IFormatProvider provider)
		{
			return ToInt16(provider);
		}

		/// <summary>
		/// Converts the value of this instance to an equivalent 16-bit signed integer using the specified culture-specific formatting information.
		/// </summary>
		/// <param name="provider">An <see cref="T:System.IFormatProvider"></see> interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>
		/// An 16-bit signed integer equivalent to the value of this instance.
		/// </returns>
		protected virtual short ToInt16(IFormatProvider provider)
		{
			// Throws OverflowException outside -32768..32767.
			return ((IConvertible)m_value).ToInt16(provider);
		}

		/// <summary>
		/// Converts the value of this instance to an equivalent 32-bit signed integer using the specified culture-specific formatting information.
		/// </summary>
		/// <param name="provider">An <see cref="T:System.IFormatProvider"></see> interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>
		/// An 32-bit signed integer equivalent to the value of this instance.
		/// </returns>
		int IConvertible.ToInt32(IFormatProvider provider)
		{
			return ToInt32(provider);
		}

		/// <summary>
		/// Converts the value of this instance to an equivalent 32-bit signed integer using the specified culture-specific formatting information.
		/// </summary>
		/// <param name="provider">An <see cref="T:System.IFormatProvider"></see> interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>
		/// An 32-bit signed integer equivalent to the value of this instance.
		/// </returns>
		protected virtual int ToInt32(IFormatProvider provider)
		{
			// Throws OverflowException when an unsigned 32-bit or 64-bit underlying number exceeds
			// int range.
			return ((IConvertible)m_value).ToInt32(provider);
		}

		/// <summary>
		/// Converts the value of this instance to an equivalent 64-bit signed integer using the specified culture-specific formatting information.
		/// </summary>
		/// <param name="provider">An <see cref="T:System.IFormatProvider"></see> interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>
		/// An 64-bit signed integer equivalent to the value of this instance.
		/// </returns>
		long IConvertible.ToInt64(IFormatProvider provider)
		{
			return ToInt64(provider);
		}

		/// <summary>
		/// Converts the value of this instance to an equivalent 64-bit signed integer using the specified culture-specific formatting information.
		/// </summary>
		/// <param name="provider">An <see cref="T:System.IFormatProvider"></see> interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>
		/// An 64-bit signed integer equivalent to the value of this instance.
		/// </returns>
		protected virtual long ToInt64(IFormatProvider provider)
		{
			// Throws OverflowException only for a ulong underlying number above long.MaxValue.
			return ((IConvertible)m_value).ToInt64(provider);
		}

		/// <summary>
		/// Converts the value of this instance to an equivalent 8-bit signed integer using the specified culture-specific formatting information.
		/// </summary>
		/// <param name="provider">An <see cref="T:System.IFormatProvider"></see> interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>
		/// An 8-bit signed integer equivalent to the value of this instance.
		/// </returns>
		sbyte IConvertible.ToSByte(IFormatProvider provider)
		{
			return ToSByte(provider);
		}

		/// <summary>
		/// Converts the value of this instance to an equivalent 8-bit signed integer using the specified culture-specific formatting information.
		/// </summary>
		/// <param name="provider">An <see cref="T:System.IFormatProvider"></see> interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>
		/// An 8-bit signed integer equivalent to the value of this instance.
		/// </returns>
		protected virtual sbyte ToSByte(IFormatProvider provider)
		{
			// Throws OverflowException outside -128..127.
			return ((IConvertible)m_value).ToSByte(provider);
		}

		/// <summary>
		/// Converts the value of this instance to an equivalent single-precision floating point number using the specified culture-specific formatting information.
		/// </summary>
		/// <param name="provider">An <see cref="T:System.IFormatProvider"></see> interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>
		/// A single-precision floating point number equivalent to the value of this instance.
		/// </returns>
		float IConvertible.ToSingle(IFormatProvider provider)
		{
			return ToSingle(provider);
		}

		/// <summary>
		/// Converts the value of this instance to an equivalent single-precision floating point number using the specified culture-specific formatting information.
		/// </summary>
		/// <param name="provider">An <see cref="T:System.IFormatProvider"></see> interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>
		/// A single-precision floating point number equivalent to the value of this instance.
		/// </returns>
		protected virtual float ToSingle(IFormatProvider provider)
		{
			// A large 64-bit number loses precision rather than throwing.
			return ((IConvertible)m_value).ToSingle(provider);
		}

		/// <summary>
		/// Converts the value of this instance to an equivalent <see cref="T:System.String"></see> using the specified culture-specific formatting information.
		/// </summary>
		/// <param name="provider">An <see cref="T:System.IFormatProvider"></see> interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>
		/// A <see cref="T:System.String"></see> instance equivalent to the value of this instance.
		/// </returns>
		[SuppressMessage("Microsoft.Usage", "CA2306:SecureDeserializationHandlersAreMissing", Justification = @"Not a serialization method")]
		string IConvertible.ToString(IFormatProvider provider)
		{
			// Not routed through a virtual method, so derived classes cannot change this
			// conversion.
			return ((IConvertible)m_value).ToString(provider);
		}

		/// <summary>
		/// Converts the value of this instance to an <see cref="T:System.Object"></see> of the specified <see cref="T:System.Type"></see> that has an equivalent value, using the specified culture-specific formatting information.
		/// </summary>
		/// <param name="conversionType">The <see cref="T:System.Type"></see> to which to convert this <see cref="T:System.Enum"></see> value.</param>
		/// <param name="provider">An <see cref="T:System.IFormatProvider"></see> interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>
		/// An <see cref="T:System.Object"></see> instance of type conversionType whose value is equivalent to the value of this instance.
		/// </returns>
		object IConvertible.ToType(Type conversionType, IFormatProvider provider)
		{
			return ToType(conversionType, provider);
		}


		/// <summary>
		/// Converts the value of this instance to an <see cref="T:System.Object"></see> of the specified <see cref="T:System.Type"></see> that has an equivalent value, using the specified culture-specific formatting information.
		/// </summary>
		/// <param name="conversionType">The <see cref="T:System.Type"></see> to which to convert this <see cref="T:System.Enum"></see> value.</param>
		/// <param name="provider">An <see cref="T:System.IFormatProvider"></see> interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>
		/// An <see cref="T:System.Object"></see> instance of type conversionType whose value is equivalent to the value of this instance.
		/// </returns>
		protected virtual object ToType(Type conversionType, IFormatProvider provider)
		{
			// Delegates to the enum's own conversion, so an unsupported target type throws
			// InvalidCastException.
			return ((IConvertible)m_value).ToType(conversionType, provider);
		}

		/// <summary>
		/// Converts the value of this instance to an equivalent 16-bit unsigned integer using the specified culture-specific formatting information.
		/// </summary>
		/// <param name="provider">An <see cref="T:System.IFormatProvider"></see> interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>
		/// An 16-bit unsigned integer equivalent to the value of this instance.
		/// </returns>
		ushort IConvertible.ToUInt16(IFormatProvider provider)
		{
			return ToUInt16(provider);
		}

		/// <summary>
		/// Converts the value of this instance to an equivalent 16-bit unsigned integer using the specified culture-specific formatting information.
		/// </summary>
		/// <param name="provider">An <see cref="T:System.IFormatProvider"></see> interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>
		/// An 16-bit unsigned integer equivalent to the value of this instance.
		/// </returns>
		protected virtual ushort ToUInt16(IFormatProvider provider)
		{
			// Negative numbers or numbers above 65535 throw OverflowException.
			return ((IConvertible)m_value).ToUInt16(provider);
		}

		/// <summary>
		/// Converts the value of this instance to an equivalent 32-bit unsigned integer using the specified culture-specific formatting information.
		/// </summary>
		/// <param name="provider">An <see cref="T:System.IFormatProvider"></see> interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>
		/// An 32-bit unsigned integer equivalent to the value of this instance.
		/// </returns>
		uint IConvertible.ToUInt32(IFormatProvider provider)
		{
			return ToUInt32(provider);
		}

		/// <summary>
		/// Converts the value of this instance to an equivalent 32-bit unsigned integer using the specified culture-specific formatting information.
		/// </summary>
		/// <param name="provider">An <see cref="T:System.IFormatProvider"></see> interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>
		/// An 32-bit unsigned integer equivalent to the value of this instance.
		/// </returns>
		protected virtual uint ToUInt32(IFormatProvider provider)
		{
			// Negative numbers throw OverflowException.
			return ((IConvertible)m_value).ToUInt32(provider);
		}

		/// <summary>
		/// Converts the value of this instance to an equivalent 64-bit unsigned integer using the specified culture-specific formatting information.
		/// </summary>
		/// <param name="provider">An <see cref="T:System.IFormatProvider"></see> interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>
		/// An 64-bit unsigned integer equivalent to the value of this instance.
		/// </returns>
		ulong IConvertible.ToUInt64(IFormatProvider provider)
		{
			return ToUInt64(provider);
		}

		/// <summary>
		/// Converts the value of this instance to an equivalent 64-bit unsigned integer using the specified culture-specific formatting information.
		/// </summary>
		/// <param name="provider">An <see cref="T:System.IFormatProvider"></see> interface implementation that supplies culture-specific formatting information.</param>
		/// <returns>
		/// An 64-bit unsigned integer equivalent to the value of this instance.
		/// </returns>
		protected virtual ulong ToUInt64(IFormatProvider provider)
		{
			// Negative numbers throw OverflowException.
			return ((IConvertible)m_value).ToUInt64(provider);
		}
		#endregion

		#region Load/Save

		/// <summary>
		/// Reads the constant, written as its converter token in the "value" attribute; a missing
		/// attribute gives the default value.
		/// </summary>
		protected override void Load(Serialization.DataDeserializationContext context)
		{
			if (context == null) throw new ArgumentNullException("context");
			System.Xml.Linq.XElement current;
			switch (context.format)
			{
				case Serialization.DataFormat.DATA_V0: current = ((Serialization.DataDeserializationContextV0)context).current; break;
				case Serialization.DataFormat.DATA_V2: current = ((Serialization.DataDeserializationContextV2)context).current; break;
				default: throw new RoboticsException("Unsupported data format");
			}
			var token = current.ReadAttribute("value");
			Value = token == null ? m_defaultValue : (Enum)System.ComponentModel.TypeDescriptor.GetConverter(m_defaultValue.GetType()).ConvertFromInvariantString(token);
		}

		/// <summary>
		/// Writes the constant as its converter token in the "value" attribute, left out in V2 when it
		/// is the default value.
		/// </summary>
		public override void Save(Serialization.DataSerializationContext context)
		{
			if (context == null) throw new ArgumentNullException("context");
			System.Xml.Linq.XElement current;
			switch (context.format)
			{
				case Serialization.DataFormat.DATA_V0: current = ((Serialization.DataSerializationContextV0)context).current; break;
				case Serialization.DataFormat.DATA_V2: current = ((Serialization.DataSerializationContextV2)context).current; break;
				default: throw new RoboticsException("Unsupported data format");
			}
			if (context.format == Serialization.DataFormat.DATA_V0 || !Equals(m_value, m_defaultValue))
				current.SetAttributeValue("value", System.ComponentModel.TypeDescriptor.GetConverter(m_value.GetType()).ConvertToInvariantString(m_value));
			base.Save(context);
		}

		#endregion

		#region Methods

		/// <summary>
		/// Converts the numeric value of this instance to its equivalent string representation.
		/// </summary>
		/// <returns>The value of the current <see cref="EnumValue"/> instance.</returns>
		public override string ToString()
		{
			// Gives the member name, or the plain number when the value has no name.
			return m_value.ToString();
		}

		/// <summary>
		/// Converts the value of the current Value object to its equivalent string representation using the specified return format.
		/// </summary>
		/// <param name="format">A single-character format specification that indicates how to represent the value.</param>
		/// <returns>A string representation of value of specified format.</returns>
		public string ToString(string format)
		{
			// Accepts the enum format strings such as "G", "D", "X" or "F"; other strings throw
			// FormatException.
			return m_value.ToString(format);
		}

		/// <summary>
		/// Accepts the value.
		/// </summary>
		/// <typeparam name="T">The type of the value</typeparam>
		/// <param name="value">The value.</param>
		/// <exception cref="RoboticsException"></exception>
		protected static void AcceptValue<T>(T value)
		{
			// Only values that are defined members of the runtime enum type pass. A number with no
			// member, or a combination of flags that is not itself a member, throws
			// RoboticsException.
			if (!Enum.GetValues(value.GetType()).OfType<T>().Contains(value))
			{
				throw new RoboticsException(string.Format(CultureInfo.InvariantCulture, UserMessages.GetMessage(37662), value, value.GetType().Name));
			}
		}
		#endregion
	}
}
