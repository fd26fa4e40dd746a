using System;
using System.Collections.Generic;
using System.Linq;
using Zenrolia.Robotics.Versions;

namespace Zenrolia.Robotics.Controller
{
    public static class ControllerCompatibilityFactory
    {
        /// <summary>
        /// Highest major number built by GetCompatibilities: the range 10..11 follows 9.
        /// </summary>
        public const int MaxCompatibility = 11;

        /// <summary>
        /// Turns a major compatibility level into a full version, raising the minor part when the
        /// controller software is new enough. For example, level 4 on a controller at or above
        /// VERSION_4_2 gives 4.2, and level 2 always gives 2.0.
        /// </summary>
        public static Version GetCompatibility(int compatibility, SrcVersion version)
        {
            if (version == null)
                throw new ArgumentNullException("version");

            if (compatibility < 0)
                throw new ArgumentOutOfRangeException("compatibility");

            if (compatibility == 1 && version.Versions >= NumericalVersion.Parse("VERSION_1_1"))
                return new Version(1, 1);

            if (compatibility == 3 && version.Versions >= NumericalVersion.Parse("VERSION_3_1"))
                return new Version(3, 1);

            if (compatibility == 4)
            {
                // Checked from highest to lowest so the newest minor version that qualifies wins.
                if (version.Versions >= NumericalVersion.Parse("VERSION_4_2"))
                    return new Version(4, 2);
                if (version.Versions >= NumericalVersion.Parse("VERSION_4_1"))
                    return new Version(4, 1);
            }

            if (compatibility == 5 && version.Versions >= NumericalVersion.Parse("VERSION_5_1"))
                return new Version(5, 1);

            return new Version(compatibility, 0);
        }

        public static IControllerCompatibility Create(Version compatibilityVersion)
        {
            if (compatibilityVersion == null)
                throw new ArgumentNullException("compatibilityVersion");

            // Version equality compares all of its components, so 4.1 never matches a 4.0 entry;
            // any unmatched version, including one under 9.0, reaches the constructor below, which
            // throws for 9.0 and below.
            IControllerCompatibility compatibility = GetCompatibilities().FirstOrDefault(candidate => candidate.version == compatibilityVersion);
            if (compatibility == null)
                compatibility = new ControllerCompatibility(compatibilityVersion);

            return compatibility;
        }

        /// <summary>
        /// Builds new instances on each call; the order runs from oldest to newest.
        /// </summary>
        public static IEnumerable<IControllerCompatibility> GetCompatibilities()
        {
            return new Controllers.V0V1.ControllerCompatibility[]
            {
                new Controllers.V0V1.ControllerCompatibility(),
                new Controllers.V2.ControllerCompatibility(),
                new Controllers.V2_1.ControllerCompatibility(),
                new CompatibilityV1p2(),
                new CompatibilityV3(),
                new CompatibilityV3p1(),
                new ControllerCompatibilityV4(),
                new ControllerCompatibilityV4p1(),
                new CompatibilityV4p2(),
                new CompatibilityV5(),
                new CompatibilityV5p1(),
                new ControllerCompatibilityV6(new Version(6, 0)),
                new ControllerCompatibilityV6(new Version(7, 0)),
                new ControllerCompatibilityV6(new Version(8, 0)),
                new ControllerCompatibilityV9()
            }.Concat<Controllers.V0V1.ControllerCompatibility>(Enumerable.Range(10, 2).Select(major => new ControllerCompatibility(new Version(major, 0))));
        }

        /// <summary>
        /// Accepts only a whole major number such as "4", which becomes 4.0 with no minor upgrade;
        /// text that does not parse gives null, not an exception.
        /// </summary>
        public static IControllerCompatibility Create(string compatibilityVersion)
        {
            if (compatibilityVersion == null)
                throw new ArgumentNullException("compatibilityVersion");

            int compatibility;
            if (int.TryParse(compatibilityVersion, out compatibility))
                return Create(new Version(compatibility, 0));

            return null;
        }
    }
}
