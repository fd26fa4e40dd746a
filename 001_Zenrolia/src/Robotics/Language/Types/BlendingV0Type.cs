using Zenrolia.Robotics.Language.Values;

namespace Zenrolia.Robotics.Language.Types
{
    /// <summary>
    /// Singleton enum type named "blend", built from the constants of BlendingV0Value; the blending
    /// field of the first mdesc type uses it.
    /// </summary>
    [System.Serializable]
    public sealed class BlendingV0Type : EnumType
    {
        #region Constants

        public const string TypeName = "blend";

        #endregion

        #region Fields

        private static BlendingV0Type m_instance;

        #endregion

        #region Properties

        public static BlendingV0Type Instance => m_instance ?? (m_instance = new BlendingV0Type());

        #endregion

        #region Constructors

        private BlendingV0Type() : base(TypeName, typeof(BlendingV0Value), true)
        {
        }

        #endregion

        #region Methods

        public override Value CreateValue() => new BlendingV0();

        public override void Accept(ISimpleTypeVisitor visitor)
        {
            visitor.Visit((EnumType)this);
        }

        #endregion
    }
}
