/*
 * Describes the jointRx5 type as one lazily created shared instance, built on JointType with 5 and
 * the ANTHROPOMORPH5 kinematic. Its values are Anthro5Joint objects, made empty, from given
 * numbers, or filled from stored data.
 */
using System;

using Zenrolia.Robotics.Arms;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Values;

namespace Zenrolia.Robotics.Language.Types
{
    /// <summary>
    /// Represents an anthropomorphic five joint type.
    /// </summary>
    [Serializable]
    public sealed class Anthro5JointType : JointType
    {
        #region public

        /// <summary>
        /// The type name.
        /// </summary>
        public const string TypeName = "jointRx5";

        /// <summary>
        /// Gets the singleton instance of this class.
        /// </summary>
        public static Anthro5JointType Instance { get { return m_instance ?? (m_instance = new Anthro5JointType()); } }

        /// <inheritdoc/>
        public override Value CreateValue() { return new Anthro5Joint(); }

        /// <inheritdoc/>
        public override global::Zenrolia.Robotics.Language.Values.Joint CreateValue(params double[] values)
        {
            // Only null is rejected in this method; how many values are given is not checked here.
            if (values == null) throw new ArgumentNullException("values");
            return new Anthro5Joint(values);
        }

        /// <inheritdoc/>
        public override Value CreateValue(DataDeserializationContext context)
        {
            // The joint starts empty and Deserialize then fills it from the context. Any exception
            // from reading reaches the caller.
            Anthro5Joint result = new Anthro5Joint();
            result.Deserialize(context);

            return result;
        }

        #endregion

        #region private

        private Anthro5JointType()
            : base(TypeName, 5, new[] { Kinematic.ANTHROPOMORPH5 })
        {
        }

        /// <summary>
        /// Shared by all callers; it starts null and is set by the first read of Instance.
        /// </summary>
        [NonSerialized]
        private static Anthro5JointType m_instance;

        #endregion
    }
}
