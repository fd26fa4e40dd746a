namespace Zenrolia.Robotics.Language.Types
{
    /// <summary>
    /// Abstract base type "joint" with no fields; every JointType reports it as its BaseType.
    /// </summary>
    [System.Serializable]
    public sealed class JointBaseType : AbstractType
    {
        #region Constants

        public const string TypeName = "joint";

        #endregion

        #region Fields

        private static JointBaseType m_instance;

        #endregion

        #region Properties

        public static JointBaseType Instance => m_instance ?? (m_instance = new JointBaseType());

        #endregion

        #region Constructors

        /// <summary>
        /// Empty field array, so this type declares no members.
        /// </summary>
        private JointBaseType() : base(TypeName, new SystemFieldType[0])
        {
        }

        #endregion
    }
}
