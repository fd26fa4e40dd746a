using System;

namespace Zenrolia.Robotics.Controller
{
    /// <summary>
    /// Fallback for versions above 9.0 that have no dedicated class; it reuses the V9 type set.
    /// </summary>
    [Serializable]
    internal class ControllerCompatibility:ControllerCompatibilityV9
    {
        public override Version version { get; }

        public ControllerCompatibility(Version x_version)
        {
            if (x_version == null)
                throw new ArgumentNullException("version");

            // 9.0 and below must use the listed classes, so smaller values are rejected here.
            if (x_version <= new Version(9, 0))
                throw new ArgumentOutOfRangeException("version");

            version = x_version;
        }
    }
}
