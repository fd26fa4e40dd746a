using System.Diagnostics.CodeAnalysis;

namespace Zenrolia
{
    using System;
    using System.Linq;

    /// <summary>
    /// Defines a simple range where <see cref="Maximum"/> is greater or equal <see cref="Minimum"/>.
    /// </summary>
    [SuppressMessage("Design", "CA1815:Override equals and operator equals on value types", Justification = "Equals is specified!")]
    public struct Range
    {
        #region Fields

        private readonly double _minimum;

        private readonly double _maximum;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the minimum value of the range.
        /// </summary>
        public double Minimum => _minimum;

        /// <summary>
        /// Gets the maximum value of the range.
        /// </summary>
        public double Maximum => _maximum;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Range"/> structure.
        /// </summary>
        /// <param name="minimum">The minimum value of the range.</param>
        /// <param name="maximum">The maximum value of the range.</param>
        public Range(double minimum, double maximum)
        {
            // Equal bounds are allowed; a default Range is [0;0] and skips this check. A NaN bound
            // also passes because comparisons with NaN are false.
            if (maximum < minimum)
            {
                var message = "Invalid range, minimum is greater than maximum !";
                throw new ArgumentException(message);
            }

            _minimum = minimum;
            _maximum = maximum;
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Check equality between this <see cref="Range"/> and another object.
        /// </summary>
        /// <param name="obj">Another object to check this <see cref="Range"/> with.</param>
        /// <returns><value>True</value> if both objects are the same, <value>false</value> otherwise.</returns>
        public override bool Equals(object? obj)
        {
            if (null == obj)
                return false;
            // The flag is true when the types differ, despite its name; a different type returns
            // false.
            var isSameType = GetType() != obj.GetType();
            if (isSameType)
                return false;
            var range = (Range) obj;
            // Comparing with Double.Epsilon means the bounds must be exactly equal, and ranges
            // with NaN bounds are never equal, not even to themselves.
            return Math.Abs(Minimum - range.Minimum) < Double.Epsilon && Math.Abs(Maximum - range.Maximum) < Double.Epsilon;
        }

        /// <summary>
        /// Defines a hashcode for this object.
        /// </summary>
        /// <returns>The hashcode for this object.</returns>
        public override int GetHashCode()
        {
            // Exact equality keeps this hash consistent with Equals. Ranges with swapped bounds
            // hash alike, but the constructor rejects reversed bounds unless they are equal.
            return Minimum.GetHashCode() ^ Maximum.GetHashCode();
        }

        /// <summary>
        /// Gets a string representation for this range.
        /// </summary>
        /// <returns>A string representation for this range.</returns>
        public override string ToString()
        {
            // The current culture is used, so the decimal separator may be a comma.
            return string.Format("[{0};{1}]", Minimum, Maximum);
        }
        
        #endregion

        #region Operators

        /// <summary>
        /// Compare two range using the <see cref="Equals"/> method.
        /// </summary>
        /// <param name="left">The left vector to operator with.</param>
        /// <param name="right">The right vector to operator with.</param>
        /// <returns>True if left and right are equal.</returns>
        public static bool operator ==(Range left, Range right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Compare two range using the <see cref="Equals"/> method.
        /// </summary>
        /// <param name="left">The left vector to operator with.</param>
        /// <param name="right">The right vector to operator with.</param>
        /// <returns>True if left and right are not equal.</returns>
        public static bool operator !=(Range left, Range right)
        {
            return !left.Equals(right);
        }

        #endregion
    }

    /// <summary>
    /// Defines extension methods for <see cref="Range"/>.
    /// </summary>
    public static class RangeExtension
    {
        #region Methods

        /// <summary>
        /// Creates a nicely formatted string for a collection of ranges.
        /// </summary>
        /// <param name="ranges">The source to aggregate.</param>
        /// <param name="tab">The tab to use to indent elements.</param>
        /// <param name="cr">The new line to use to indent elements.</param>
        /// <returns>A string representation for the <paramref name="ranges"/>.</returns>
        public static string Dump(this System.Collections.Generic.IEnumerable<Range> ranges, string tab = "    ", string? cr = null)
        {
            cr ??= Environment.NewLine;
            // The seed starts with a newline, so the result begins with a line break and each
            // range gets its own indented line.
            return ranges.Aggregate(cr, (current, range) => current + tab + range + cr);
        }

        #endregion
    }
}
