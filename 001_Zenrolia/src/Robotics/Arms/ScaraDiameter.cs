using System;

namespace Zenrolia.Robotics.Arms
{
    /// <summary>
    /// Parsing goes through Enum.TryParse, which also accepts numeric strings and comma lists, so
    /// "3" gives whatever value has that number even if no name matches.
    /// </summary>
    public static class ScaraDiameter
    {
        /// <summary>
        /// Converts the provided string to its corresponding Axis3Diameter
        /// </summary>
        /// <param name="diameter">String representation of the Axis3Diameter</param>
        /// <returns>Axis3Diameter value if the string is recognized. </returns>
        /// <remarks>If the <paramref name="diameter"/> argument cannot be parsed, the method return 
        /// <see cref="Axis3Diameter.None"/></remarks>
        public static Axis3Diameter ToAxis3Diameter(string diameter)
        {
            Axis3Diameter result;
            // A null, empty or unknown string yields None instead of throwing.
            if (!Enum.TryParse(diameter, out result))
            {
                result = Axis3Diameter.None;
            }

            return result;
        }
    }
}
