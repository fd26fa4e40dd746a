using Zenrolia.Robotics.Controller;
using Zenrolia.Robotics.Language;
using Zenrolia.Robotics.Language.Types;
using Zenrolia.Robotics.Utility;
using System;

// Disable warning: Missing XML comment for publicly visible type or member
#pragma warning disable 1591
namespace Zenrolia.Robotics.Controllers.V2
#pragma warning restore 1591
{
    /// <summary>
    /// V2 reuses every V0 path and rule except the versions file location and the compiler process
    /// info.
    /// </summary>
    internal class ControllerCompatibility : V0V1.ControllerCompatibility
    {
        protected const string GetPathPLC = "plc";

        /// <summary>
        /// Hides the base field; version is overridden to return this one.
        /// </summary>
        private readonly Version m_version;

        /// <summary>V2 controllers</summary>
        public ControllerCompatibility()
        {
            // V2 reports version 1.0.
            this.m_version = new Version(1, 0);
        }

        public override Version version
        {
            get
            {
                return this.m_version;
            }
        }

        /// <summary>
        /// V0 has no such property; every V2 and later instance reports true.
        /// </summary>
        public virtual bool hasProfiles
        {
            get
            {
                return true;
            }
        }

        #region V0 Changes
        /// <summary>
        /// Not called by the shown members; V2 keeps the usr path of V0 through
        /// NewControllerCompatibility.
        /// </summary>
        protected virtual string NewControllerCompatibilityUsr(Zenrolia.IO.Partitions x_partitions)
        {
            return x_partitions.formatter.combine(x_partitions.usr, Resources.ControllerCompatibility_NewControllerCompatibilityUsrV2);
        }

        protected override string NewControllerCompatibilityBase(Zenrolia.IO.Partitions x_partitions)
        {
            if(x_partitions == null)
                throw new ArgumentNullException(Resources.ControllerCompatibility_NewControllerCompatibility_partitions);

            // From V2 on, the versions file lives under sysTemplates, which changes where
            // DetectControllerVersion reads from.
            return x_partitions.formatter.combine(x_partitions.sysTemplates, Resources.ControllerCompatibility_NewControllerCompatibility_versioncfx_);
        }

        public override VALCompilerProcessInfo getVALCompilerProcessInfo(ControllerFile x_controller)
        {
            return new VALCompilerProcessInfoV1(x_controller);
        }
        #endregion
    }
}
