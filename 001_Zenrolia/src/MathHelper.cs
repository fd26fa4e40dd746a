using System.Diagnostics.CodeAnalysis;

namespace Zenrolia
{
    using System;

    /// <summary>
    /// Defines math helpers.
    /// </summary>
    [SuppressMessage("Naming", "CA1716:Identifiers should not match keywords", Justification = "Legacy naming")]
    public static class MathHelper
    {
        #region Constants

        /// <summary>
        /// Defines a default Epsilon value to compare double.
        /// </summary>
        public const double Epsilon = 0.000001;

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Tells if the value is near 0 (absolute(value - 0) &lt; 0.000001).
        /// </summary>
        /// <param name="value">The value to compare.</param>
        /// <returns>True if absolute(value - 0) &lt; 0.000001, false otherwise.</returns>
        public static bool IsZero(double value)
        {
            return AreEquals(value, 0);
        }

        /// <summary>
        /// Tells if values are identical (absolute(value1 - value2) &lt; 0.000001).
        /// </summary>
        /// <param name="value1">The first value to compare.</param>
        /// <param name="value2">The second value to compare.</param>
        /// <returns>True if (absolute(value1 - value2) &lt; 0.000001), false otherwise.</returns>
        public static bool AreEquals(double value1, double value2)
        {
            // Absolute tolerance; 1.0000005 and 1.0 are equal, while 1.000001 and 1.0 are not.
            return Math.Abs(value1 - value2) < Epsilon;
        }

        /// <summary>
        /// Tells if values are identical (absolute(value1.TotalMilliseconds - value2.TotalMilliseconds) &lt; 0.000001).
        /// </summary>
        /// <param name="value1">The first value to compare.</param>
        /// <param name="value2">The second value to compare.</param>
        /// <returns>True if (absolute(value1 - value2) &lt; 0.000001), false otherwise.</returns>
        public static bool AreEquals(TimeSpan value1, TimeSpan value2)
        {
            // The tolerance is in milliseconds, so spans must match to within one nanosecond.
            return Math.Abs(value1.TotalMilliseconds - value2.TotalMilliseconds) < Epsilon;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the conversion factor between degree and radian.
        /// </summary>
        public static double DegreeToRadian => Math.PI / 180.0;

        /// <summary>
        /// Gets the conversion factor between radian and degree.
        /// </summary>
        public static double RadianToDegree => 180.0 / Math.PI;

        /// <summary>
        /// Gets the conversion factor between millimeter and meter.
        /// </summary>
        public static double MmToMeter => 0.001;

        /// <summary>
        /// Gets the conversion factor between meter and millimeter.
        /// </summary>
        public static double MeterToMm => 1000.0;

        #endregion

        #region Methods

        /// <summary>
        /// Converts a degree value to a radian value.
        /// </summary>
        /// <param name="value">The value in degree.</param>
        /// <returns>The conversion value in radian.</returns>
        public static double GetRadian(double value)
        {
            return value * DegreeToRadian;
        }

        /// <summary>
        /// Converts a radian value to a degree value.
        /// </summary>
        /// <param name="value">The value in radian.</param>
        /// <returns>The conversion value in degree.</returns>
        public static double GetDegree(double value)
        {
            return value * RadianToDegree;
        }

        /// <summary>
        /// Tells if a double is near a value.
        /// </summary>
        /// <param name="value">The value to compare.</param>
        /// <param name="valueToCompareWith">The value to compare with.</param>
        /// <param name="epsilon">The facteur to compare both values.</param>
        /// <returns>True if the <paramref name="value"/> is near  <paramref name="valueToCompareWith"/>.</returns>
        public static bool IsNear(double value, double valueToCompareWith, double epsilon = Epsilon)
        {
            // Tolerance relative to magnitude: with epsilon 1e-6, values 1000000 and 1000001 are
            // near because the difference 1 is less than 2.000001.
            var sum = Math.Abs(value) + Math.Abs(valueToCompareWith);
            // When both values are zero the sum is zero and the relative test could never pass, so
            // that case returns true directly.
            return double.Epsilon > Math.Abs(sum) || Math.Abs(value - valueToCompareWith) < epsilon * sum;
        }

        /// <summary>
        /// Tells if a double is modulable in a range and compute the modulus (value modulo modulus in the range).
        /// Check Modular arithmetic from Wikipedia.
        /// </summary>
        /// <param name="value">The value to check and modulo.</param>
        /// <param name="modulus">The range of the modulo.</param>
        /// <param name="range">The range to check.</param>
        /// <param name="result">The result of the modulo.</param>
        /// <returns>True if the <paramref name="value"/> is a modulable in the <paramref name="range"/>.</returns>
        public static bool TryModulus(double value, double modulus, Range range, out double result)
        {
            // Number of whole moduli between the range minimum and the value; for example value
            // 370, minimum 0, modulus 360 gives 1 and a result of 10.
            var toSubstract = Math.Floor((value - range.Minimum) / modulus);
            if (value >= range.Minimum)
            {
                result = value - toSubstract * modulus;
            }
            else
            {
                // Below the minimum the floor is already negative. For example value -30, minimum
                // 0, modulus 360 gives -1, so the result is -30 + 360 = 330.
                result = value - toSubstract * modulus;
            }

            // Only the upper bound is checked; the result is true when the reduced value does not
            // exceed the maximum.
            return result <= range.Maximum;
        }

        /// <summary>
        /// Clamps a double cycled a command in a range.
        /// </summary>
        /// <param name="value">The value to clamp.</param>
        /// <param name="range">The clamping range.</param>
        /// <returns>The clamp double.</returns>
        public static double CycleClamping(double value, Range range)
        {
            // An empty range (maximum equal to minimum) makes the period zero, and the modulo then
            // yields NaN.
            var perime = range.Maximum - range.Minimum;
            // Adding the period before the second modulo brings C#'s negative remainders back into
            // range, e.g. value -90 in [0;360] gives 270.
            return (((value - range.Minimum) % perime + perime) % perime) + range.Minimum;
        }

        /// <summary>
        /// Square a double.
        /// </summary>
        /// <param name="value">The value to square.</param>
        /// <returns>The squared value.</returns>
        public static double Square(double value)
        {
            return value * value;
        }

        #endregion
    }
}
