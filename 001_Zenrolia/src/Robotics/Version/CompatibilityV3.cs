using Zenrolia.Logger;
using Zenrolia.Robotics.Controller;
using Zenrolia.Robotics.Language;
using Zenrolia.IO;
using System;
using System.Diagnostics;


namespace Zenrolia.Robotics.Versions
{
    /// <summary>
    /// Version 3.0 layer; it keeps the V1p2 behaviour but reports language version V2.
    /// </summary>
    class CompatibilityV3 : CompatibilityV1p2
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly System.Version m_version;

        public CompatibilityV3()
            : base()
        {
            m_version = new System.Version(3, 0);
        }

        public override System.Version version
        {
            get { return m_version; }
        }

        public override LanguageVersion languageVersion
        {
            get { return LanguageVersion.V2; }
        }
    }
}
