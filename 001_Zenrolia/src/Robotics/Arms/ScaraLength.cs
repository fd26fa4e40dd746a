using System;

namespace Zenrolia.Robotics.Arms
{
    /// <summary>
    /// Parsing is case-sensitive, and numeric strings pass through even when no member has that
    /// value.
    /// </summary>
    public static class ScaraLength
    {
        /// <summary>
        /// Converts the provided string to its corresponding Axis3Length
        /// </summary>
        /// <param name="length">String representation of the Axis3Length</param>
        /// <returns>Axis3Length value if the string is recognized. </returns>
        /// <remarks>If the <paramref name="length"/> argument cannot be parsed, the method return 
        /// <see cref="Axis3Length.None"/></remarks>
        public static Axis3Length ToAxis3Length(string length)
        {
            Axis3Length result;
            // A null, empty or unknown string yields None instead of throwing.
            if (!Enum.TryParse(length, out result))
            {
                result = Axis3Length.None;
            }

            return result;
        }
    }
}
