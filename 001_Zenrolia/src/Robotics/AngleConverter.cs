/*
 * Builds Angle values from strings and common numeric types for the component-model
 * type-conversion system. It reports that it can produce strings and InstanceDescriptor, and writes
 * strings through ToString(Angle, CultureInfo) in the culture it is given. Strings
 * go to Angle.Parse with the supplied culture. Any other non-null value is converted to float and
 * taken as a number of degrees.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;

namespace Zenrolia.Robotics
{
	/// <summary>Converter for strings and numbers to Angle </summary>
	public sealed class AngleConverter : TypeConverter
	{
		/// <summary>Check if the converter can convert from the given type to the angle type</summary>
		/// <param name="typeDescriptorContext"></param>
		/// <param name="sourceType">The type of the source that is being evaluated for conversion.</param>
		/// <returns></returns>
		public override bool CanConvertFrom(ITypeDescriptorContext typeDescriptorContext, Type sourceType)
		{
			// Decides by TypeCode, so every listed numeric type and string is accepted regardless
			// of the value it holds.
			switch (Type.GetTypeCode(sourceType))
			{
				case TypeCode.Decimal:
				case TypeCode.Double:
				case TypeCode.Int16:
				case TypeCode.Int32:
				case TypeCode.Int64:
				case TypeCode.Single:
				case TypeCode.String:
				case TypeCode.UInt16:
				case TypeCode.UInt32:
				case TypeCode.UInt64:
					return true;
			}
			// Types not listed, such as Byte, SByte, Boolean, Char, DateTime or Object, are
			// reported as not convertible.
			return false;
		}

		/// <summary>Check if the converter can convert from the angle type to the given type </summary>
		/// <param name="typeDescriptorContext"></param>
		/// <param name="destinationType">The desired type that this converter will convert to.</param>
		/// <returns></returns>
		public override bool CanConvertTo(ITypeDescriptorContext typeDescriptorContext, Type destinationType)
		{
			// Allows a designer to ask for an InstanceDescriptor to recreate the value.
			if (destinationType == typeof(InstanceDescriptor))
			{
				return true;
			}

			return (destinationType == typeof(string));
		}

		/// <summary>Convert a given value object to the angle type of this converter.</summary>
		/// <param name="typeDescriptorContext"></param>
		/// <param name="cultureInfo">Culture into which value is converted.</param>
		/// <param name="source">Object to convert to the angle type</param>
		/// <returns></returns>
		public override object ConvertFrom(ITypeDescriptorContext typeDescriptorContext, CultureInfo cultureInfo, object source)
		{
			if (source != null)
			{
				// The string case is checked first so text is parsed rather than handed to
				// Convert.ToSingle.
				if (source is string sourceString)
					return Angle.Parse(sourceString, cultureInfo);

				// For example an int 90 becomes 90f and a 90-degree Angle; Convert.ToSingle throws
				// when the value can't be converted.
				return new Angle(Convert.ToSingle(source, cultureInfo), AngleUnit.Degree);
			}

			// A null source has nothing to convert; the base helper builds the exception thrown
			// here.
			throw GetConvertFromException(null);
		}

		/// <summary>Convert an angle to the given type; strings are written in the given culture</summary>
		/// <param name="typeDescriptorContext"></param>
		/// <param name="cultureInfo">Culture in which the angle is written.</param>
		/// <param name="value">The angle to convert</param>
		/// <param name="destinationType">The desired type.</param>
		/// <returns></returns>
		public override object ConvertTo(ITypeDescriptorContext typeDescriptorContext, CultureInfo cultureInfo, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is Angle angle)
				return ToString(angle, cultureInfo);

			return base.ConvertTo(typeDescriptorContext, cultureInfo, value, destinationType);
		}

		/// <summary>Convert an angle value to string</summary>
		/// <param name="cl">The angle to convert</param>
		/// <param name="cultureInfo">The culture of the conversion</param>
		/// <returns></returns>
		public static string ToString(Angle cl, CultureInfo cultureInfo)
		{
			// A static helper that relies on Angle's culture-aware ToString; it is not an override
			// of the converter's own ToString.
			return cl.ToString(cultureInfo);
		}
	}
}
