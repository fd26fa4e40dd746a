using System;
using System.Collections.Generic;
using System.Linq;

using Zenrolia.Collections;

namespace Zenrolia.Robotics.Language.Types
{
    /// <summary>
    /// Represents the fields of a <see cref="StructType"/>, keyed by name; the key index follows
    /// renames.
    /// </summary>
    [Serializable]
    public class TypeFieldCollection : ObservableKeyedCollection<string, TypeField>
    {
        /// <summary>
        /// Initializes a new empty instance of the <see cref="TypeFieldCollection"/> class.
        /// </summary>
        /// <param name="type">The struct type owning the fields.</param>
        public TypeFieldCollection(StructType type)
            : this(type, Enumerable.Empty<TypeField>())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TypeFieldCollection"/> class holding the specified fields.
        /// </summary>
        /// <param name="type">The struct type owning the fields.</param>
        /// <param name="fields">The fields.</param>
        public TypeFieldCollection(StructType type, IEnumerable<TypeField> fields)
            : base(StringComparer.Ordinal)
        {
            if (type == null) throw new ArgumentNullException("type");
            if (fields == null) throw new ArgumentNullException("fields");
            m_type = type;
            initItems(fields.ToList());
        }

        /// <inheritdoc/>
        protected override string GetKeyForItem(TypeField field) { return field.name; }

        /// <inheritdoc/>
        protected override void onItemPropertyChanged(NotifyCollectionItemChangedEventArgs x_e)
        {
            if (x_e.PropertyName == "name")
            {
                var field = (TypeField)x_e.item;
                var information = (PropertyChanged2EventArgs)x_e.information;
                Dictionary.Remove((string)information.oldValue);
                Dictionary.Add(field.name, field);
            }
            base.onItemPropertyChanged(x_e);
        }

        /// <inheritdoc/>
        protected override void InsertItem(int index, TypeField item)
        {
            item.structType = m_type;
            base.InsertItem(index, item);
        }

        /// <inheritdoc/>
        protected override void RemoveItem(int index)
        {
            var item = this[index];
            base.RemoveItem(index);
            item.structType = null;
        }

        /// <inheritdoc/>
        protected override void SetItem(int index, TypeField item)
        {
            var oldItem = this[index];
            item.structType = m_type;
            base.SetItem(index, item);
            oldItem.structType = null;
        }

        /// <inheritdoc/>
        protected override void ClearItems()
        {
            var items = this.ToArray();
            base.ClearItems();
            foreach (var item in items) item.structType = null;
        }

        private readonly StructType m_type;
    }
}
