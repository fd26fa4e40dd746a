using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Zenrolia.Robotics.Arms;

namespace Zenrolia.Robotics.Language.Types
{
    /// <summary>
    /// Struct type for arm configurations, tied to the kinematics it applies to.
    /// </summary>
    [System.Serializable]
    public abstract class ConfigType : SystemStructType, IKinematicProvider
    {
        private readonly ReadOnlyCollection<Kinematic> m_kinematics;

        #region Properties

        public override RoboticsType BaseType => ConfigBaseType.Instance;

        public ReadOnlyCollection<Kinematic> kinematics => m_kinematics;

        #endregion

        #region Constructors

        protected ConfigType(string name, IList<Kinematic> kinematics, IList<SystemFieldType> fields) : base(name, fields)
        {
            // A null list is rejected, while an empty list is accepted and wrapped as it is.
            if (kinematics == null)
                throw new ArgumentNullException(@"kinematics");

            // Wraps the caller's list without copying it, so later changes to that list show
            // through.
            m_kinematics = new ReadOnlyCollection<Kinematic>(kinematics);
        }

        #endregion
    }
}
