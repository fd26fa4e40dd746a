/*
 * Keeps items indexed by a key that a subclass extracts, and reports every change the way
 * data-binding listeners expect. Inserts, removes, replacements and clears go through the
 * KeyedCollection overrides, which keep the event subscriptions on each item in step with
 * membership, then raise PropertyChanged for Count and Item[] and after that CollectionChanged.
 * When a member implements INotifyPropertyChanged or INotifyPropertyChanging, its events are
 * passed on as itemChanged and itemChanging, wrapped with the item itself. While initItems loads
 * the starting list, the collection-level notifications are held back, but items are still wired.
 */
namespace Zenrolia.Collections
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Collections.Specialized;

    /// <summary>Represents a collection of key/value pairs that are organized based on the key.</summary>
    /// <typeparam name="TKey">The type of keys in the collection.</typeparam>
    /// <typeparam name="TValue">The type of values in the collection.</typeparam>
    [Serializable]
    public abstract class ObservableKeyedCollection<TKey, TValue> :
                                 KeyedCollection<TKey, TValue>,
                                 INotifyCollectionChanged,
                                 INotifyCollectionItemChanged,
                                 INotifyCollectionItemChanging,
                                 INotifyPropertyChanged
    {
        /// <summary>
        /// True only while initItems is adding the starting items; every mutator checks it and
        /// skips notifications while it is set.
        /// </summary>
        private bool m_init;

        /// <value>The item changed event.</value>
        public event EventHandler<NotifyCollectionItemChangedEventArgs> itemChanged;

        /// <value>The item changing event.</value>
        public event EventHandler<NotifyCollectionItemChangingEventArgs> itemChanging;

        /// <value>Notify collection changed event handler.</value>
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <value>Notify property changed event handler.</value>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Gets the m_ init.</summary>
        /// <value>The m_ init.</value>
        protected bool isInInitPhase
        {
            get
            {
                return this.m_init;
            }
        }

        /// <summary>Initializes a new instance of the
        ///  <see cref="ObservableKeyedCollection{TKey,TValue}"/> class.</summary>
        protected ObservableKeyedCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObservableKeyedCollection{TKey, TValue}"/> class.
        /// </summary>
        /// <param name="x_comparer">The x_comparer.</param>
        protected ObservableKeyedCollection(IEqualityComparer<TKey> x_comparer)
            : base(x_comparer)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObservableKeyedCollection{TKey, TValue}"/> class.
        /// </summary>
        /// <param name="items"></param>
        protected ObservableKeyedCollection(IList<TValue> items)
        {
            // Add reaches the overridden InsertItem and so the subclass's GetKeyForItem, which
            // runs here before the subclass constructor body; the key must not depend on state set
            // there.
            this.initItems(items);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObservableKeyedCollection{TKey, TValue}"/> class.
        /// </summary>
        /// <param name="x_comparer">The x_comparer.</param>
        /// <param name="items"></param>
        protected ObservableKeyedCollection(IEqualityComparer<TKey> x_comparer, IList<TValue> items)
            : base(x_comparer)
        {
            this.initItems(items);
        }

        /// <summary>Initializes the items.</summary>
        /// <param name="x_items">The items.</param>
        protected void initItems(IList<TValue> x_items)
        {
            // The flag stays set for the whole loop, so loading raises no Add events;
            // KeyedCollection rejects a duplicate key by throwing from Add.
            this.m_init = true;
            foreach (var item in x_items)
            {
                this.Add(item);
            }

            this.m_init = false;
        }

        public TValue this[TKey x_key]
        {
            get
            {
                return base[x_key];
            }

            set
            {
                // Replaces the element stored under the key, at its current position, through
                // SetItem, so the old item is unwired and a Replace event is raised; a missing key
                // throws KeyNotFoundException from the base indexer.
                this.SetItem(IndexOf(base[x_key]), value);
            }
        }

        /// <summary>
        /// Gets the value associated with the specified key.
        /// </summary>
        /// <returns>
        /// True if the <see cref="T:System.Collections.Generic.Dictionary`2" />
        /// contains an element with the specified key; otherwise, false.
        /// </returns>
        public bool TryGetValue(TKey x_key, out TValue x_value)
        {
            // Costs two key lookups, Contains and then the indexer; when the key is absent the
            // value is default(TValue) and the result is false.
            var exist = this.Contains(x_key);
            if (exist)
            {
                x_value = this[x_key];
                return exist;
            }

            x_value = default(TValue);
            return exist;
        }

        /// <summary>Inserts an item into the collection at the specified index.</summary>
        /// <param name="index">The zero-based index at which item should be inserted.</param>
        /// <param name="item">The object to insert.</param>
        protected override void InsertItem(int index, TValue item)
        {
            // The base call runs first, so a rejected duplicate key throws before the item is
            // wired or any event is raised.
            base.InsertItem(index, item);
            this.wireItem(item);

            if (!this.isInInitPhase)
            {
                // Count and Item[] are the property names that binding engines watch for the
                // collection's size and its indexer.
                this.onPropertyChanged("Count");
                this.onPropertyChanged("Item[]");
                this.onCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
            }
        }

        /// <summary>Removes the element at the specified index.</summary>
        /// <param name="index"></param>
        protected override void RemoveItem(int index)
        {
            // The item is read before removal because afterwards the index points at the next
            // element, and the Remove event needs the old item.
            var removedItem = this[index];

            base.RemoveItem(index);
            this.unwireItem(removedItem);

            if (!this.isInInitPhase)
            {
                this.onPropertyChanged("Count");
                this.onPropertyChanged("Item[]");
                this.onCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, removedItem, index));
            }
        }

        /// <summary>Inters the removeItem.</summary>
        /// <param name="item">The item.</param>
        protected virtual void InternalRemoveItem(TValue item)
        {

        }

        /// <summary>Removes the items.</summary>
        /// <param name="items">The items.</param>
        public void RemoveItems(TValue[] items)
        {
            // Each item is removed through base.RemoveItem, which bypasses the override, so no
            // per-item events fire; InternalRemoveItem is called only from here, just before each
            // removal, while the item is still in the collection. An item that is not present
            // gives index -1, the base call then throws, and earlier items stay removed without
            // any notification.
            Array.ForEach(items, item =>
                                 {
                                     int index = this.IndexOf(item);
                                     this.InternalRemoveItem(item);
                                     base.RemoveItem(index);
                                     this.unwireItem(item);
                                 });
            
            if (!this.m_init)
            {
                this.onPropertyChanged("Count");
                this.onPropertyChanged("Item[]");
                // One Reset stands for the whole batch, so listeners must read the collection
                // again rather than expect item or index data.
                this.onCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        /// <summary>Replaces the element at the specified index.</summary>
        /// <param name="index"></param>
        /// <param name="item"></param>
        protected override void SetItem(int index, TValue item)
        {
            // The old item is captured and unwired before the base replaces it, so it stops
            // passing on property events.
            var replacedItem = this[index];
            {
                this.unwireItem(replacedItem);

                base.SetItem(index, item);
                this.wireItem(item);
            }

            if (!this.m_init)
            {
                this.onPropertyChanged("Item[]");
                this.onCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, item, replacedItem, index));
            }
        }

        /// <summary>Removes all elements from the collection.</summary>
        protected override void ClearItems()
        {
            // Handlers are detached while the items can still be enumerated, because
            // base.ClearItems empties the list.
            foreach (var item in this)
            {
                this.unwireItem(item);
            }

            base.ClearItems();

            if (!this.m_init)
            {
                this.onPropertyChanged("Count");
                this.onPropertyChanged("Item[]");
                this.onCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        /// <summary>Wires the item.</summary>
        /// <param name="x_item">The x_item.</param>
        protected virtual void wireItem(TValue x_item)
        {
            // Items implementing neither interface are stored without any forwarding; one handler
            // serves every item, and the sender tells the items apart.
            var value = x_item as INotifyPropertyChanged;
            if (value != null)
            {
                value.PropertyChanged += this.item_PropertyChanged;
            }

            var value2 = x_item as INotifyPropertyChanging;
            if (value2 != null)
            {
                value2.PropertyChanging += this.item_PropertyChanging;
            }
        }

        /// <summary>Unwires the item.</summary>
        /// <param name="x_item">The x_item.</param>
        protected virtual void unwireItem(TValue x_item)
        {
            // Must mirror wireItem, overrides included; otherwise a removed item keeps raising
            // itemChanged through this collection and keeps the collection reachable from the
            // item.
            var value = x_item as INotifyPropertyChanged;
            if (value != null)
            {
                value.PropertyChanged -= this.item_PropertyChanged;
            }

            var value2 = x_item as INotifyPropertyChanging;
            if (value2 != null)
            {
                value2.PropertyChanging -= this.item_PropertyChanging;
            }
        }

        private void item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The event's sender becomes the item of the wrapped args, together with the item's
            // original args.
            onItemPropertyChanged(new NotifyCollectionItemChangedEventArgs(sender, e));
        }

        private void item_PropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            onItemPropertyChanging(new NotifyCollectionItemChangingEventArgs(sender, e));
        }

        private void onPropertyChanged(string propertyName)
        {
            this.onPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>Raises the
        ///  <see cref="PropertyChanged"/> event.</summary>
        /// <param name="x_e">A
        /// <see cref="T:System.ComponentModel.PropertyChangedEventArgs"/>
        /// that contains the event data.</param>
        protected virtual void onPropertyChanged(PropertyChangedEventArgs x_e)
        {
            // The null check covers the case of no subscribers; an override can watch or hold back
            // every property notification.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, x_e);
            }
        }

        /// <summary>Called when [collection changed].</summary>
        /// <param name="x_e">The x_e.</param>
        protected virtual void onCollectionChanged(NotifyCollectionChangedEventArgs x_e)
        {
            if (this.CollectionChanged != null)
            {
                this.CollectionChanged(this, x_e);
            }
        }

        /// <summary>Called when [item property changed].</summary>
        /// <param name="e">The <see cref="NotifyCollectionItemChangedEventArgs"/> instance containing the event data.</param>
        protected virtual void onItemPropertyChanged(NotifyCollectionItemChangedEventArgs e)
        {

            // Raised for any wired item whatever the init flag, because item property events are
            // never held back.
            if (this.itemChanged != null)
            {
                this.itemChanged(this, e);
            }
        }

        /// <summary>Called when [item property changing].</summary>
        /// <param name="e">The <see cref="NotifyCollectionItemChangingEventArgs"/> instance containing the event data.</param>
        protected virtual void onItemPropertyChanging(NotifyCollectionItemChangingEventArgs e)
        {

            if (this.itemChanging != null)
            {
                this.itemChanging(this, e);
            }
        }
    }
}
