namespace Zenrolia.Robotics.Language.Types
{
    /// <summary>
    /// Abstract base type "config" with no fields; every ConfigType reports it as its BaseType.
    /// </summary>
    [System.Serializable]
    public sealed class ConfigBaseType : AbstractType
    {
        #region Constants

        public const string TypeName = "config";

        #endregion

        #region Fields

        private static ConfigBaseType m_instance;

        #endregion

        #region Properties

        public static ConfigBaseType Instance => m_instance ?? (m_instance = new ConfigBaseType());

        #endregion

        #region Constructors

        /// <summary>
        /// An empty field array, so this type adds no members of its own.
        /// </summary>
        private ConfigBaseType() : base(TypeName, new SystemFieldType[0])
        {
        }

        #endregion
    }
}
