using System;
using System.Collections.Generic;

using Zenrolia.Robotics.Arms;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Values;

namespace Zenrolia.Robotics.Language.Types
{
    /// <summary>
    /// Represents an anthropomorphic config type (shoulder, elbow, wrist).
    /// </summary>
    [Serializable]
    public sealed class AnthroConfigType : ConfigType
    {
        #region public

        /// <summary>
        /// The type name.
        /// </summary>
        public const string TypeName = "configRx";

        /// <summary>
        /// The shoulder field name.
        /// </summary>
        public const string ShoulderFieldName = "shoulder";

        /// <summary>
        /// The elbow field name.
        /// </summary>
        public const string ElbowFieldName = "elbow";

        /// <summary>
        /// The wrist field name.
        /// </summary>
        public const string WristFieldName = "wrist";

        /// <summary>
        /// Gets the singleton instance of this class.
        /// </summary>
        public static AnthroConfigType Instance { get { return m_instance ?? (m_instance = new AnthroConfigType()); } }

        /// <inheritdoc/>
        public override Value CreateValue() { return new AnthroConfig(); }

        /// <inheritdoc/>
        public override Value CreateValue(DataDeserializationContext context)
        {
            AnthroConfig result = new AnthroConfig();
            result.Deserialize(context);

            return result;
        }

        #endregion

        #region private

        private AnthroConfigType()
            : base(AnthroConfigType.TypeName, new[] { Kinematic.ANTHROPOMORPH6, Kinematic.ANTHROPOMORPH5, Kinematic.ANTHROPOMORPHPARALLEL6 }, CreateFields())
        {
        }

        private static IList<SystemFieldType> CreateFields()
        {
            return new[]
            {
                new SystemFieldType(ShoulderFieldName, ShoulderType.Instance),
                new SystemFieldType(ElbowFieldName, ElbowType.Instance),
                new SystemFieldType(WristFieldName, WristType.Instance),
            };
        }

        [NonSerialized]
        private static AnthroConfigType m_instance;

        #endregion
    }
}
