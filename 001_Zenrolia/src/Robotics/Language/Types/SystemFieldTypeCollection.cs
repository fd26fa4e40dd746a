using System;
using System.Collections.Generic;
using System.Linq;

namespace Zenrolia.Robotics.Language.Types
{
    /// <summary>
    /// Represents a collection of field types.
    /// </summary>
    [Serializable]
    public class SystemFieldTypeCollection : Zenrolia.Collections.ObservableKeyedCollection<string, SystemFieldType>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SystemFieldTypeCollection"/> class by using the specified parameters.
        /// </summary>
        /// <param name="type">The type that uses this type.</param>
        /// <param name="fields">Some field types.</param>
        /// <exception cref="ArgumentNullException"><paramref name="type"/> is <code>null</code>.</exception>
        public SystemFieldTypeCollection(SystemStructType type, IList<SystemFieldType> fields)
            : base(StringComparer.Ordinal, fields)
        {
            if (type == null) throw new ArgumentNullException("type");
            m_type = type;
            foreach (var field in this) field.StructType = m_type;
        }

        /// <inheritdoc/>
        protected override String GetKeyForItem(SystemFieldType field) { return field.Name; }

        /// <inheritdoc/>
        protected override void InsertItem(int index, SystemFieldType item)
        {
            item.StructType = m_type;
            base.InsertItem(index, item);
        }

        /// <inheritdoc/>
        protected override void RemoveItem(int index)
        {
            var item = this[index];
            base.RemoveItem(index);
            item.StructType = null;
        }

        /// <inheritdoc/>
        protected override void SetItem(int index, SystemFieldType item)
        {
            var oldItem = this[index];
            item.StructType = m_type;
            base.SetItem(index, item);
            oldItem.StructType = null;
        }

        /// <inheritdoc/>
        protected override void ClearItems()
        {
            var items = this.ToArray();
            base.ClearItems();
            foreach (var item in items) item.StructType = null;
        }

        private readonly SystemStructType m_type;
    }
}
