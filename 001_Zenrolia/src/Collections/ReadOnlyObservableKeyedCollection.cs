/*
 * Exposes an ObservableKeyedCollection through a read-only view that also allows lookup by key.
 * The constructor hands the wrapped collection to the ReadOnlyCollection base, so positional reads
 * and enumeration go straight to it. It also subscribes to the wrapped collection's property,
 * collection, item-changed and item-changing events. Each subscription lands in a private handler
 * that calls a protected virtual raiser, which re-raises the same event arguments with this
 * wrapper as sender. Subclasses can override those raisers to intercept notifications. The
 * subscriptions are never detached, so the wrapped collection's event lists keep the wrapper
 * reachable for as long as the wrapped collection is alive.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;


namespace Zenrolia.Collections
{
	/// <summary>Wrapper of non read-only collection to enforce read-only</summary>
	/// <remarks>This adapter wraps a non read-only ObservableKeyedCollection and forwards all change notifications.
	/// </remarks>
	/// <typeparam name="TKey">The type of the keys in the dictionary.</typeparam>
	/// <typeparam name="TItem">The type of the values in the dictionary.</typeparam>
	[Serializable]
	public class ReadOnlyObservableKeyedCollection<TKey, TItem> : ReadOnlyCollection<TItem>, INotifyCollectionChanged, INotifyCollectionItemChanged, INotifyCollectionItemChanging, INotifyPropertyChanged
	{
		#region Fields

		/// <summary>
		/// Same instance the base class wraps, kept with its concrete type so key lookup and the
		/// event subscriptions are reachable.
		/// </summary>
		private readonly ObservableKeyedCollection<TKey, TItem> m_items;

		#endregion

		#region Constructor

		/// <summary>Initializes a new instance of the <see cref="ReadOnlyObservableKeyedCollection{TKey, TItem}"/>.</summary>
		/// <remarks>You must use this adapter only with a multi-thread safe collection because CollectionChanged notifications
		/// are thrown in concurrent thread. This is the case for <see cref="ObservableKeyedCollection{TKey, TItem}"/> for example</remarks>
		/// <param name="x_items">Read-write collection that we wrap</param>
		public ReadOnlyObservableKeyedCollection(ObservableKeyedCollection<TKey, TItem> x_items) : base(x_items)
		{  // Wrap non read-only collection
			m_items = x_items;
			((INotifyPropertyChanged)m_items).PropertyChanged += OnPropertyChanged;     // forward change notifications (from non read-only collection)
			// Notifications arrive with the wrapped collection as sender; the handlers pass the
			// arguments on unchanged but with this wrapper as sender.
			m_items.CollectionChanged += onCollectionChanged;       // to read-only collection
			// Item-level events are forwarded the same way as the collection-level ones.
			m_items.itemChanged += onCollectionItemChanged;
			m_items.itemChanging += onCollectionItemChanging;
		}

		#endregion
		/// <summary>
		/// Key-based indexer with no setter, so no keyed writes can go through the wrapper.
		/// </summary>
		public TItem this[TKey x_key]
		{
			get
			{
				// Delegates to the wrapped collection's key indexer; a missing key behaves as that
				// indexer does.
				return m_items[x_key];
			}
		}

		#region Lookup members

		/// <summary>Check if item is contained into list</summary>
		/// <param name="x_key">Key of item to find</param>
		/// <returns>result of search</returns>
		public bool Contains(TKey x_key)
		{
			// Searches by key through the wrapped collection, not by item as the inherited
			// Contains(TItem) does.
			return m_items.Contains(x_key);
		}
		#endregion

		#region INotifyPropertyChanged members

		/// <summary>Occurs when a property value changes.</summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>Raise the <see cref="PropertyChanged"/> event</summary>
		private void OnPropertyChanged(object sender, PropertyChangedEventArgs e) { onPropertyChanged(e); }

		/// <summary>Raise the <see cref="PropertyChanged"/> event</summary>
		protected virtual void onPropertyChanged(PropertyChangedEventArgs x_e)
		{
			// Null when no handler is attached, in which case the forwarded notification is simply
			// dropped.
			if (PropertyChanged != null)
			{
				PropertyChanged(this, x_e);
			}
		}

		#endregion

		#region INotifyCollectionChanged members

		/// <summary>Occurs when the collection changes, either by adding or removing an item or when the whole list is refreshed.</summary>
		public event NotifyCollectionChangedEventHandler CollectionChanged;

		/// <summary>Raises the CollectionChanged event</summary>
		/// <param name="sender">Sender of event</param>
		/// <param name="e"></param>
		private void onCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) { onCollectionChanged(e); }

		/// <summary>Raises the CollectionChanged event</summary>
		protected virtual void onCollectionChanged(NotifyCollectionChangedEventArgs x_e)
		{
			// The original arguments are reused, so action, items and indexes match what the
			// wrapped collection reported.
			NotifyCollectionChangedEventHandler handler = CollectionChanged;
			if (handler != null)
				handler(this, x_e);
		}

		#endregion

		#region INotifyCollectionItemChanged members

		/// <summary>Occurs when an item is changed</summary>
		public event EventHandler<NotifyCollectionItemChangedEventArgs> itemChanged;

		/// <summary>Raises the itemChanged event</summary>
		/// <param name="sender">Sender of event</param>
		/// <param name="e"></param>
		private void onCollectionItemChanged(object sender, NotifyCollectionItemChangedEventArgs e) { onCollectionItemChanged(e); }

		/// <summary>Raises the itemChanged event</summary>
		protected virtual void onCollectionItemChanged(NotifyCollectionItemChangedEventArgs x_e)
		{
			// Skipped when nothing is subscribed; otherwise the wrapped collection's item-changed
			// arguments pass through as they are.
			if (itemChanged != null)
			{
				itemChanged(this, x_e);
			}
		}

		#endregion

		#region INotifyCollectionItemChanging members

		/// <summary>Occurs when an item is changing</summary>
		public event EventHandler<NotifyCollectionItemChangingEventArgs> itemChanging;

		/// <summary>Raises the itemChanging event</summary>
		/// <param name="sender">Sender of event</param>
		/// <param name="e"></param>
		private void onCollectionItemChanging(object sender, NotifyCollectionItemChangingEventArgs e) { onCollectionItemChanging(e); }

		/// <summary>Raises the itemChanging event</summary>
		protected virtual void onCollectionItemChanging(NotifyCollectionItemChangingEventArgs x_e)
		{
			// Same forwarding rule for the item-changing notification.
			if (itemChanging != null)
				itemChanging(this, x_e);
		}

		#endregion
	}
}
