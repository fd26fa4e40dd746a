using System;
using System.ComponentModel;
using System.Globalization;

namespace Zenrolia.Robotics.Language.Values
{
    /// <summary>
    /// Shoulder value type converter.
    /// </summary>
    public class ShoulderValueConverter : StringConverter
    {
        #region strings
        private const string LEFTY = "lefty";
        private const string RIGHTY = "righty";
        private const string SFREE = "sfree";
        private const string SSAME = "ssame";
        #endregion

        /// <summary>
        /// Matches the four names ignoring case, so "LEFTY" and "Lefty" both give
        /// ShoulderValue.LEFTY.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var str = value as string;
            if (str == null)
                return base.ConvertFrom(context, culture, value);

            if (StringComparer.OrdinalIgnoreCase.Equals(str, LEFTY))
                return ShoulderValue.LEFTY;

            if (StringComparer.OrdinalIgnoreCase.Equals(str, RIGHTY))
                return ShoulderValue.RIGHTY;

            if (StringComparer.OrdinalIgnoreCase.Equals(str, SFREE))
                return ShoulderValue.SFREE;

            if (StringComparer.OrdinalIgnoreCase.Equals(str, SSAME))
                return ShoulderValue.SSAME;

            // An unknown name throws instead of falling back to a default.
            throw new FormatException("Invalid shoulder value");
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Converting to string always yields the lowercase name, so ConvertFrom can parse it
            // back.
            if (destinationType == typeof(string))
            {
                switch ((ShoulderValue)value)
                {
                    case ShoulderValue.LEFTY:
                        return LEFTY;

                    case ShoulderValue.RIGHTY:
                        return RIGHTY;

                    case ShoulderValue.SFREE:
                        return SFREE;

                    case ShoulderValue.SSAME:
                        return SSAME;
                }
                // A value outside the four known members throws rather than being formatted as a
                // number.
                throw new FormatException("Invalid shoulder value");
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
