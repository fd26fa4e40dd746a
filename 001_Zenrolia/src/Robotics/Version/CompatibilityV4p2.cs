using System;

namespace Zenrolia.Robotics.Versions
{
    /// <summary>
    /// Version 4.2 of the compatibility.
    /// </summary>
    internal class CompatibilityV4p2 : ControllerCompatibilityV4p1
    {
        /// <summary>
        /// Version of the compatibility.
        /// </summary>
        public override System.Version version { get; }

        /// <summary>
        /// Initialize the v4.2 compatibility.
        /// </summary>
        public CompatibilityV4p2() : base()
        {
            version = new System.Version(4, 2);
        }
    }
}
