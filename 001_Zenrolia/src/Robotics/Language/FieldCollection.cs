using System;
using System.Linq;
using Zenrolia.Collections;

namespace Zenrolia.Robotics.Language
{
    /// <summary>
    /// Fields of one structure keyed by name; the key index is rebuilt on renames and removed
    /// fields are destroyed.
    /// </summary>
    [Serializable]
    public class FieldCollection : ObservableKeyedCollection<string, Field>
    {
        private VALStructure m_structure;

        public FieldCollection(VALStructure x_structure)
        {
            if (x_structure == null)
            {
                throw new ArgumentNullException("x_structure");
            }
            m_structure = x_structure;
        }

        protected override void onItemPropertyChanged(NotifyCollectionItemChangedEventArgs x_e)
        {
            if (x_e.PropertyName == "name")
            {
                var field = (Field)x_e.item;
                var information = (PropertyChanged2EventArgs)x_e.information;
                // Removes the entry under the old name from the event before adding the new one,
                // keeping lookup by name in step; a clash with an existing name makes Add throw.
                Dictionary.Remove((string)information.oldValue);
                Dictionary.Add(field.name, field);
            }
            base.onItemPropertyChanged(x_e);
        }

        protected override string GetKeyForItem(Field x_field)
        {
            return x_field.name;
        }

        protected override void InsertItem(int x_index, Field item)
        {
            item.structure = m_structure;
            base.InsertItem(x_index, item);
        }

        protected override void SetItem(int x_index, Field item)
        {
            // Captured before replacement because the slot is overwritten by base.SetItem.
            Field replaced = this[x_index];
            // Attached before insertion so a field already in another structure is rejected before
            // the collection changes.
            item.structure = m_structure;
            base.SetItem(x_index, item);
            // The replaced field's values are destroyed and it is detached only after the
            // collection no longer holds it.
            replaced.collection.Destroy();
            replaced.structure = null;
        }

        protected override void RemoveItem(int x_index)
        {
            Field removedItem = this[x_index];
            base.RemoveItem(x_index);
            removedItem.collection.Destroy();
            removedItem.structure = null;
        }

        protected override void ClearItems()
        {
            // Copied first because the contents are gone after base.ClearItems.
            Field[] removedItems = this.ToArray();
            base.ClearItems();
            foreach(Field removedItem in removedItems)
            {
                removedItem.collection.Destroy();
                removedItem.structure = null; 
            }
        }
    }
}
