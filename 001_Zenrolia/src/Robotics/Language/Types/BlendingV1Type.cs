using Zenrolia.Robotics.Language.Values;

namespace Zenrolia.Robotics.Language.Types
{
    /// <summary>
    /// Singleton enum type named "blend", built from the constants of BlendingV1Value; the vBlend
    /// field of the mdesc type uses it.
    /// </summary>
    [System.Serializable]
    public sealed class BlendingV1Type : EnumType
    {
        #region Constants

        public const string TypeName = "blend";

        #endregion

        #region Fields

        private static BlendingV1Type m_instance;

        #endregion

        #region Properties

        /// <summary>
        /// Lazy and unsynchronized, so concurrent first calls can build more than one instance.
        /// </summary>
        public static BlendingV1Type Instance => m_instance ?? (m_instance = new BlendingV1Type());

        #endregion

        #region Constructors

        private BlendingV1Type() : base(TypeName, typeof(BlendingV1Value), true)
        {
        }

        #endregion

        #region Methods

        public override Value CreateValue() => new BlendingV1();

        public override void Accept(ISimpleTypeVisitor visitor)
        {
            visitor.Visit(this);
        }

        #endregion
    }
}
