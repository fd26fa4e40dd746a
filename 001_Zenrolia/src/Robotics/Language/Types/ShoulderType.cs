using System;
using System.Security.Permissions;

using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Values;

namespace Zenrolia.Robotics.Language.Types
{
    /// <summary>
    /// Represents a shoulder type (left, right).
    /// </summary>
    [Serializable]
    public sealed class ShoulderType : EnumType
    {
        #region public

        /// <summary>
        /// The type name.
        /// </summary>
        public const string TypeName = "shoulder";

        /// <summary>
        /// Gets the singleton instance of this class.
        /// </summary>
        public static ShoulderType Instance { get { return m_instance ?? (m_instance = new ShoulderType()); } }

        /// <inheritdoc/>
        public override Value CreateValue() { return new Shoulder(); }

        /// <inheritdoc/>
        public override void Accept(ISimpleTypeVisitor visitor)
        {
            visitor.Visit((EnumType)this);
        }

        #endregion

        #region private

        private ShoulderType()
            : base(TypeName, typeof(ShoulderValue), true)
        {
        }

        [NonSerialized]
        private static ShoulderType m_instance;

        #endregion
    }
}
