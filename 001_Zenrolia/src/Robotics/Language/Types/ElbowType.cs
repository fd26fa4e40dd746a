using Zenrolia.Robotics.Language.Values;

namespace Zenrolia.Robotics.Language.Types
{
    /// <summary>
    /// Singleton enum type "elbow", whose constants come from ElbowValue.
    /// </summary>
    [System.Serializable]
    public sealed class ElbowType : EnumType
    {
        #region Constants

        public const string TypeName = "elbow";

        #endregion

        #region Fields

        private static ElbowType m_instance;

        #endregion

        #region Properties

        /// <summary>
        /// Lazy creation with no lock; concurrent first access may build more than one instance.
        /// </summary>
        public static ElbowType Instance => m_instance ?? (m_instance = new ElbowType());

        #endregion

        #region Constructors

        private ElbowType() : base(TypeName, typeof(ElbowValue), true)
        {
        }

        #endregion

        #region Methods

        public override Value CreateValue() => new Elbow();

        public override void Accept(ISimpleTypeVisitor visitor)
        {
            visitor.Visit(this);
        }

        #endregion
    }
}
