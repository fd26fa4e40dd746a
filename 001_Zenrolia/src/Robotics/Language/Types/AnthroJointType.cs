/*
 * Describes the jointRx type as one lazily created shared instance, built on JointType with 6 and
 * the ANTHROPOMORPH6 and ANTHROPOMORPHPARALLEL6 kinematics. Its values are AnthroJoint objects,
 * made empty, from given numbers, or filled from stored data.
 */
using System;

using Zenrolia.Robotics.Arms;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Values;

namespace Zenrolia.Robotics.Language.Types
{
    /// <summary>
    /// Represents an anthropomorphic six joint type.
    /// </summary>
    [Serializable]
    public sealed class AnthroJointType : JointType
    {
        #region public

        /// <summary>
        /// The type name.
        /// </summary>
        public const string TypeName = "jointRx";

        /// <summary>
        /// Gets the singleton instance of this class.
        /// </summary>
        public static AnthroJointType Instance { get { return m_instance ?? (m_instance = new AnthroJointType()); } }

        /// <inheritdoc/>
        public override Value CreateValue() { return new AnthroJoint(); }

        /// <inheritdoc/>
        public override global::Zenrolia.Robotics.Language.Values.Joint CreateValue(params double[] values)
        {
            // Only null is rejected in this method; how many values are given is not checked here.
            if (values == null) throw new ArgumentNullException("values");
            return new AnthroJoint(values);
        }

        /// <inheritdoc/>
        public override Value CreateValue(DataDeserializationContext context)
        {
            // The joint starts empty and Deserialize then fills it from the context. Any exception
            // from reading reaches the caller.
            AnthroJoint result = new AnthroJoint();
            result.Deserialize(context);

            return result;
        }

        #endregion

        #region private

        private AnthroJointType()
            : base(TypeName, 6, new[] { Kinematic.ANTHROPOMORPH6, Kinematic.ANTHROPOMORPHPARALLEL6 })
        {
        }

        /// <summary>
        /// Shared by all callers; it starts null and is set by the first read of Instance.
        /// </summary>
        [NonSerialized]
        private static AnthroJointType m_instance;

        #endregion
    }
}
