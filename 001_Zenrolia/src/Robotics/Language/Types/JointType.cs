using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using Zenrolia.Robotics.Arms;
using Zenrolia.Robotics.Language.Values;

namespace Zenrolia.Robotics.Language.Types
{
    /// <summary>
    /// Struct type with one numeric field for each joint, tied to its kinematics.
    /// </summary>
    [System.Serializable]
    public abstract class JointType : SystemStructType, IKinematicProvider
    {
        #region Fields

        private readonly ReadOnlyCollection<Kinematic> m_kinematics;

        private IList<BinaryOperator> m_binaryOperators;

        #endregion

        #region Properties

        public override RoboticsType BaseType => JointBaseType.Instance;

        public ReadOnlyCollection<Kinematic> kinematics => m_kinematics;

        /// <summary>
        /// Built once and cached, with the operators listed in a fixed order.
        /// </summary>
        public override IList<BinaryOperator> BinaryOperators => m_binaryOperators ?? (m_binaryOperators = new []
        {
            new BinaryOperator("#add", this, this, this),
            new BinaryOperator("#eq", BooleanType.Instance, this, this),
            new BinaryOperator("#ne", BooleanType.Instance, this, this),
            new BinaryOperator("#mult", this, this, this),
            new BinaryOperator("#div", this, this, this),
            new BinaryOperator("#lt", BooleanType.Instance, this, this),
            new BinaryOperator("#le", BooleanType.Instance, this, this)
        });

        #endregion

        #region Constructors

        protected JointType(string name, int nbJoint, IList<Kinematic> kinematics) : base(name, CreateFields(nbJoint))
        {
            if (kinematics == null)
                throw new ArgumentNullException(@"kinematics");

            // Wraps the given list without a copy, so the caller must leave it unchanged.
            m_kinematics = new ReadOnlyCollection<Kinematic>(kinematics);
        }

        private static IList<SystemFieldType> CreateFields(int nbJoint)
        {
            // Only negative counts are checked, although the message says 0 to 99.
            if (nbJoint < 0)
                throw new ArgumentOutOfRangeException(nameof(nbJoint), nbJoint, @"Must be in range [0, 99].");

            var result = new List<SystemFieldType>();

            // Field names start at 1, so a count of 3 gives j1, j2, j3, and a count of 0 gives no
            // fields.
            for (int i = 1; i <= nbJoint; ++i)
            {
                // Invariant culture keeps the field names the same on every locale.
                var name = string.Format(CultureInfo.InvariantCulture, "j{0}", i);
                result.Add(new SystemFieldType(name, NumType.Instance));
            }

            return result;
        }

        #endregion

        #region Methods

        public abstract Joint CreateValue(params double[] values);

        #endregion
    }
}
