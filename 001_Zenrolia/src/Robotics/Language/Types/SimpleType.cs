using System;

using Zenrolia.Robotics.Collections;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Values;

namespace Zenrolia.Robotics.Language.Types
{
    /// <summary>
    /// Represents a simple type.
    /// </summary>
    [Serializable]
    public abstract class SimpleType : RoboticsType
    {
        #region public

        /// <summary>
        /// Gets the corresponding C# type.
        /// </summary>
        public Type SystemType { get { return m_systemType; } }

        /// <inheritdoc/>
        public override int Weight { get { return 1; } }

        /// <inheritdoc/>
        public override void Accept(ITypeVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// Accepts the given visitor for simple types.
        /// </summary>
        /// <param name="visitor">The simple type visitor.</param>
        public abstract void Accept(ISimpleTypeVisitor visitor);

        #endregion

        #region protected

        /// <summary>
        /// Initializes a new instance of the <see cref="SimpleType"/> class with the specified parameters.
        /// </summary>
        /// <param name="name">The type name.</param>
        /// <param name="systemType">The corresponding C# type.</param>
        /// <param name="isInternal">Indicates wether or not the type is internal to the Language.</param>
        protected SimpleType(string name, Type systemType, bool isInternal)
            : base(name, isInternal)
        {
            m_systemType = systemType;
        }

        #endregion

        #region private

        private readonly Type m_systemType;

        #endregion
    }
}
