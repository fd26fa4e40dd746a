using Zenrolia.Logger;
using Zenrolia.Robotics.Controller;
using System;
using System.Diagnostics;
using System.ServiceModel;


namespace Zenrolia.Robotics.Versions
{
    /// <summary>
    /// Version 3.1 layer that changes only the reported version number.
    /// </summary>
    class CompatibilityV3p1 : CompatibilityV3
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly System.Version m_version;

        public CompatibilityV3p1()
            : base()
        {
            m_version = new System.Version(3, 1);
        }

        public override System.Version version
        {
            get { return m_version; }
        }
    }
}
