using System;
using System.ComponentModel;
using System.Globalization;
using Zenrolia.Robotics.Language.Types;

namespace Zenrolia.Robotics.Language.Values
{
	/// <summary>
	/// Conversion methods between an instance of an elbow value and its string representation
	/// </summary>
	public class ElbowValueConverter : StringConverter
	{
		private const string c_efree_token = @"efree";
		private const string c_enegative_token = @"enegative";
		private const string c_epositive_token = @"epositive";
		private const string c_esame_token = @"esame";

		/// <summary>
		/// Converts the specified value to the specified type.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="culture">The culture to use.</param>
		/// <param name="value">The value to convert.</param>
		/// <returns>The converted value.</returns>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			// Only strings are parsed here, by ordinal comparison that ignores case, so "EFree"
			// gives EFREE. Any other text throws FormatException rather than falling back to the
			// base converter.
			var text = value as string;

			if (text != null)
			{
				if (StringComparer.OrdinalIgnoreCase.Equals(text, c_efree_token))
				{
					return ElbowValue.EFREE;
				}
				else if (StringComparer.OrdinalIgnoreCase.Equals(text, c_enegative_token))
				{
					return ElbowValue.ENEGATIVE;
				}
				else if (StringComparer.OrdinalIgnoreCase.Equals(text, c_epositive_token))
				{
					return ElbowValue.EPOSITIVE;
				}
				else if (StringComparer.OrdinalIgnoreCase.Equals(text, c_esame_token))
				{
					return ElbowValue.ESAME;
				}
				else
				{
					// Empty text also ends up here.
					throw new FormatException(UserMessages.GetMessage(23027));
				}
			}

			return base.ConvertFrom(context, culture, value);
		}

		/// <summary>
		/// Converts the value to a string.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="culture">The culture to use.</param>
		/// <param name="value">The value to convert.</param>
		/// <param name="destinationType">The type of destination.</param>
		/// <returns>The string representation.</returns>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			// Output is always the lowercase token, so a value survives a round trip through text.
			// The value must be a boxed ElbowValue, or the cast throws InvalidCastException.
			if (destinationType == typeof(string))
			{
				switch ((ElbowValue)value)
				{
					case ElbowValue.EFREE:
						return c_efree_token;

					case ElbowValue.ENEGATIVE:
						return c_enegative_token;

					case ElbowValue.EPOSITIVE:
						return c_epositive_token;

					case ElbowValue.ESAME:
						return c_esame_token;

					default:
						// A number with no named ElbowValue cannot be written as text.
						throw new FormatException(UserMessages.GetMessage(47507));
				}
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
