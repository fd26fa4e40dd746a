/*
 * Provides the single SCARA joint type, named "jointRs", built with 4 and Kinematic.SCARA as its
 * only kinematic. Instance creates it lazily and is the only way to get it. Values are produced
 * three ways: an empty ScaraJoint, a ScaraJoint built from explicit numbers, or an empty
 * ScaraJoint that then reads itself from a deserialization context.
 */
using System;
using System.Security.Permissions;

using Zenrolia.Robotics.Arms;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Values;

namespace Zenrolia.Robotics.Language.Types
{
    /// <summary>
    /// Represents a SCARA joint type.
    /// </summary>
    [Serializable]
    public sealed class ScaraJointType : JointType
    {
        #region public

        /// <summary>
        /// The type name.
        /// </summary>
        public const string TypeName = "jointRs";
       
        /// <summary>
        /// Gets the singleton instance of this class.
        /// </summary>
        public static ScaraJointType Instance { get { return m_instance ?? (m_instance = new ScaraJointType()); } }

        /// <inheritdoc/>
        public override Value CreateValue() { return new ScaraJoint(); }

        /// <inheritdoc/>
        public override global::Zenrolia.Robotics.Language.Values.Joint CreateValue(params double[] values)
        {
            // A null array is rejected here before ScaraJoint sees it; params lets callers pass
            // the numbers one by one, e.g. CreateValue(a, b, c, d).
            if (values == null) throw new ArgumentNullException("values");
            return new ScaraJoint(values);
        }

        /// <inheritdoc/>
        public override Value CreateValue(DataDeserializationContext context)
        {
            ScaraJoint result = new ScaraJoint();
            // The joint reads its own content from the context; this type only picks the concrete
            // class.
            result.Deserialize(context);

            return result;
        }

        #endregion

        #region private

        private ScaraJointType()
            : base(TypeName, 4, new[] { Kinematic.SCARA })
        {
        }

        /// <summary>
        /// Stays null until Instance is first read.
        /// </summary>
        [NonSerialized]
        private static ScaraJointType m_instance;

        #endregion
    }
}
