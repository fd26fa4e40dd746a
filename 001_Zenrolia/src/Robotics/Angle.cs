using System;
using System.ComponentModel;
using System.Globalization;

namespace Zenrolia.Robotics
{
	/// <summary>An angle, kept in degrees.</summary>
	[TypeConverter(typeof(AngleConverter))]
	public struct Angle
	{
		/// <summary>Creates an angle from a value in the given unit.</summary>
		/// <param name="value">The value.</param>
		/// <param name="unit">The unit of <paramref name="value"/>.</param>
		public Angle(float value, AngleUnit unit)
		{
			Value = unit == AngleUnit.Radian ? MathHelper.GetDegree(value) : value;
		}

		/// <summary>The angle in degrees.</summary>
		public double Value { get; }

		/// <summary>Reads an angle written in degrees, as <see cref="ToString(IFormatProvider)"/> writes it.</summary>
		/// <param name="text">The text to read.</param>
		/// <param name="cultureInfo">The culture of the text.</param>
		/// <returns>The angle.</returns>
		public static Angle Parse(string text, CultureInfo cultureInfo)
		{
			return new Angle(float.Parse(text, NumberStyles.Float, cultureInfo), AngleUnit.Degree);
		}

		/// <summary>Writes the angle in degrees.</summary>
		/// <param name="provider">The format of the text.</param>
		/// <returns>The text.</returns>
		public string ToString(IFormatProvider provider)
		{
			return Value.ToString(provider);
		}

		/// <inheritdoc />
		public override string ToString()
		{
			return ToString(CultureInfo.CurrentCulture);
		}
	}
}
