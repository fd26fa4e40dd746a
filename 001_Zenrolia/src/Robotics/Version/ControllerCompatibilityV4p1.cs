using System;

using Zenrolia.IO;
using Zenrolia.Robotics.Controller;
using Zenrolia.Robotics.Language.Serialization;

namespace Zenrolia.Robotics.Versions
{
    /// <summary>
    /// Version 4.1 of controller compatibility.
    /// </summary>
    class ControllerCompatibilityV4p1 : ControllerCompatibilityV4
    {
        /// <summary>
        /// Version of the controller compatibility.
        /// </summary>
        public override System.Version version { get; }

        /// <summary>
        /// The application format of the controller.
        /// </summary>
        public override ApplicationFormat applicationFormat => ApplicationFormat.VERSION1;

        /// <summary>
        /// Initialize the v4.1 compatibility.
        /// </summary>
        public ControllerCompatibilityV4p1() : base()
        {
            version = new System.Version(4, 1);
        }
    }
}
