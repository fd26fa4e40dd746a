using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Permissions;

using Zenrolia.Robotics.Language.Values;

namespace Zenrolia.Robotics.Language.Types
{
    /// <summary>
    /// Represents an abstract structured V+ type.
    /// </summary>
    [Serializable]
    public abstract class SystemStructType : RoboticsType
    {
        #region public

        /// <summary>
        /// Gets the field types.
        /// </summary>
        public Zenrolia.Collections.ReadOnlyObservableKeyedCollection<string, SystemFieldType> Fields { get { return m_roFields; } }

        /// <inheritdoc/>
        public override int Weight { get { return m_weight == null ? (m_weight = Fields.Sum(@field => @field.Type.Weight)).Value : m_weight.Value; } }

        /// <inheritdoc/>
        public override void Accept(ITypeVisitor visitor)
        {
            visitor.Visit(this);
        }

        #endregion

        #region protected

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemStructType"/> class with the specified parameters.
        /// </summary>
        /// <param name="name">The type name.</param>
        /// <param name="fields">The fields that make up the struct.</param>
        protected SystemStructType(string name, IList<SystemFieldType> fields)
            : base(name, false)
        {
            m_fields = new SystemFieldTypeCollection(this, fields);
            m_roFields = new Zenrolia.Collections.ReadOnlyObservableKeyedCollection<string, SystemFieldType>(m_fields);
        }

        #endregion

        #region private

        private readonly SystemFieldTypeCollection m_fields;
        private readonly Zenrolia.Collections.ReadOnlyObservableKeyedCollection<string, SystemFieldType> m_roFields;
        private int? m_weight;

        #endregion
    }
}
