/*
 * Provides the single SCARA configuration type, named "configRs". It holds one field, "shoulder",
 * typed by ShoulderType, and lists Kinematic.SCARA as its kinematics. Instance creates the object
 * through the private constructor on first read, so callers share one instance. Values come either
 * empty, as a new ScaraConfig, or filled by letting a new ScaraConfig read itself from a
 * deserialization context.
 */
using System;
using System.Collections.Generic;
using System.Security.Permissions;

using Zenrolia.Robotics.Arms;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Values;

namespace Zenrolia.Robotics.Language.Types
{
    /// <summary>
    /// Represents a SCARA config type.
    /// </summary>
    [Serializable]
    public sealed class ScaraConfigType : ConfigType
    {
        #region public

        /// <summary>
        /// The type name.
        /// </summary>
        public const string TypeName = "configRs";

        /// <summary>
        /// The shoulder field name.
        /// </summary>
        public const string ShoulderFieldName = "shoulder";

        /// <summary>
        /// Gets the singleton instance of this class.
        /// </summary>
        public static ScaraConfigType Instance { get { return m_instance ?? (m_instance = new ScaraConfigType()); } }

        /// <inheritdoc/>
        public override Value CreateValue() { return new ScaraConfig(); }

        /// <inheritdoc/>
        public override Value CreateValue(DataDeserializationContext context)
        {
            ScaraConfig result = new ScaraConfig();
            // The value reads its own content from the context; this type only chooses the
            // concrete class to create.
            result.Deserialize(context);

            return result;
        }

        #endregion

        #region private

        private ScaraConfigType()
            : base(ScaraConfigType.TypeName, new [] { Kinematic.SCARA }, CreateFields())
        {
        }

        /// <summary>
        /// A single-element list, so SystemStructType weight sums only the shoulder type's weight.
        /// </summary>
        private static IList<SystemFieldType> CreateFields()
        {
            return new[]
            {
                new SystemFieldType(ShoulderFieldName, ShoulderType.Instance),
            };
        }

        /// <summary>
        /// Stays null until Instance is first read.
        /// </summary>
        [NonSerialized]
        private static ScaraConfigType m_instance;

        #endregion
    }
}
