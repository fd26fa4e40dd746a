using System;

namespace Zenrolia.Robotics.Language.Types
{
    /// <summary>
    /// Represents the type of a field for a given system type.
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("Name = {Name}, Type = {Type.Name}")]
    public class SystemFieldType
    {
        #region public

        /// <summary>
        /// Gets or sets the <see cref="SystemStructType"/> that owns this field.
        /// </summary>
        /// <exception cref="System.NotSupportedException">The <see cref="SystemStructType"/> has already been assigned.</exception>
        public SystemStructType StructType
        {
            get { return m_structType; }
            internal set
            {
                if (m_structType != null && value != null) throw new System.NotSupportedException("Can't assign StructType more than once");
                m_structType = value;
            }
        }
        /// <summary>
        /// Gets the <see cref="SystemFieldType"/> name.
        /// </summary>
        public string Name { get { return m_name; } }

        /// <summary>
        /// Gets the <see cref="RoboticsType"/>.
        /// </summary>
        public RoboticsType Type { get { return m_type; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemFieldType"/> class with the specified parameters.
        /// </summary>
        /// <param name="name">The field name.</param>
        /// <param name="type">The V+ type.</param>
        public SystemFieldType(string name, RoboticsType type) { m_name = name; m_type = type; }

        #endregion

        #region private

        private readonly string m_name;
        private readonly RoboticsType m_type;
        private SystemStructType m_structType;

        #endregion
    }
}
