/*
 * Defines the shared shape of point types. Each point is a structure with a transformation field
 * "trsf" of TrsfType and a "config" field whose type is the ConfigType a subclass passes in. The
 * constructor gives those two fields to the base before it checks its arguments, then takes the
 * kinematics list from the config type. The binary operators table is built on first read and
 * reused after that. FrameType is reported as the parent geometric type and PointBaseType as the
 * base type.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Security.Permissions;

using Zenrolia.Robotics.Arms;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Values;

namespace Zenrolia.Robotics.Language.Types
{
    /// <summary>
    /// Represents a robot target base type.
    /// </summary>
    [Serializable]
    public abstract class PointType : GeometricType, IKinematicProvider
    {
        #region public

        /// <inheritdoc/>
        public override IList<BinaryOperator> BinaryOperators
        {
            get
            {
                // The table is built once per instance and cached in m_binaryOperators. Every
                // operand type is this concrete point type, so "::" maps two points of this type
                // to the same type, while "==" and "<>" give a boolean.
                return m_binaryOperators ?? (m_binaryOperators = new[]
                {
                    new BinaryOperator("::", this, this, this),
                    new BinaryOperator("==", BooleanType.Instance, this, this),
                    new BinaryOperator("<>", BooleanType.Instance, this, this)
                });
            }
        }

        /// <inheritdoc/>
        public override GeometricType FatherType { get { return FrameType.Instance; } }

        /// <inheritdoc/>
        public override RoboticsType BaseType { get { return PointBaseType.Instance; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="PointType"/> class with the specified parameters.
        /// </summary>
        /// <param name="name">The type name.</param>
        /// <param name="configType">The config type.</param>
        /// <exception cref="ArgumentNullException"><paramref name="name"/> or <paramref name="configType"/> is null.</exception>
        protected PointType(string name, ConfigType configType)
            : base(name, CreateFields(configType))
        {
            // These checks run only after the base constructor has already received the fields
            // that CreateFields(configType) built.
            if (name == null) throw new ArgumentNullException("name");
            if (configType == null) throw new ArgumentNullException("configType");
            // The point reports the same kinematic list as its config type, so a point and its
            // configuration agree on which arms they fit.
            m_kinematics = configType.kinematics;
        }

        /// <summary>
        /// The fields come in a fixed order: the transformation first, then the configuration typed
        /// by the given config type.
        /// </summary>
        private static IList<SystemFieldType> CreateFields(ConfigType configType)
        {
            return new[]
            {
                new SystemFieldType(TrsfFieldName, TrsfType.Instance),
                new SystemFieldType(ConfigFieldName, configType)
            };
        }

        /// <inheritdoc/>
        public ReadOnlyCollection<Kinematic> kinematics { get { return m_kinematics; } }

        /// <inheritdoc/>
        public override void Accept(IGeometricTypeVisitor visitor)
        {
            // Passes itself statically typed as PointType, so overload resolution picks the Visit
            // that best matches PointType.
            visitor.Visit(this);
        }

        #endregion

        #region private

        private const string TrsfFieldName = "trsf";
        private const string ConfigFieldName = "config";

        /// <summary>
        /// Set once in the constructor and shared by reference with the config type's list.
        /// </summary>
        private readonly ReadOnlyCollection<Kinematic> m_kinematics;
        private IList<BinaryOperator> m_binaryOperators;

        #endregion
    }
}
