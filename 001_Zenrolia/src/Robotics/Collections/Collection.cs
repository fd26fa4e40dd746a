/*
 * Holds a typed collection of robot program values and computes a combined "modified" state from
 * the collection's own flag plus a count of items that report themselves modified. Subclasses
 * store the items and must report every structural change through onCollectionChanged. That method
 * keeps the item subscriptions and the modified count in step, then passes the change on to
 * listeners. Item property changes reach item_ItemChanged, which adjusts the count and re-raises
 * them as itemChanged. A commit save clears only the collection's own flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading;
using Zenrolia.ComponentModel;
using Zenrolia.Robotics.Language;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;
using Zenrolia.Robotics.Language.Values;
using Zenrolia.Collections;
using Zenrolia.Robotics.Properties;

namespace Zenrolia.Robotics.Collections
{
	[Serializable]
	[DebuggerDisplay("Count = {Count}, Type = {type.Name}")]
	[DebuggerTypeProxy(typeof(AtlasStudio.ViewModels.JointsCollectionDebuggerProxy))]
	public abstract class Collection : ICollection<Value>, INotifyCollectionItemChanged, INotifyCollectionChanged, INotifyPropertyChanged, INotifyPropertyChanging, IDestroyable, ICloneable, IDisposable
	{
		#region Fields

		[field: NonSerialized]
		public event EventHandler<NotifyCollectionItemChangedEventArgs> itemChanged;

		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

		[field: NonSerialized]
		public event PropertyChangingEventHandler PropertyChanging;

		[field: NonSerialized]
		public event EventHandler destroyed;

		/// <summary>
		/// Number of hooked items whose IsModified is true; setting it goes through
		/// setModifiedState so a change in the combined state raises PropertyChanged.
		/// </summary>
		private int nbValuesModified
		{
			get
			{
				return this.m_nbValuesModified;
			}
			set
			{
				if (this.nbValuesModified != value)
				{
					this.setModifiedState(this.m_internalModifiedState, value);
				}
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// True when the collection itself was changed or at least one item reports IsModified; the
		/// setter only touches the collection-level flag.
		/// </summary>
		public bool modified
		{
			get
			{
				return this.m_internalModifiedState || this.m_nbValuesModified > 0;
			}
			protected set
			{
				if (this.m_internalModifiedState != value)
				{
					this.setModifiedState(value, this.nbValuesModified);
				}
			}
		}

		/// <summary>
		/// Captures the combined state before writing both parts and notifies only if it flipped.
		/// For example, with the internal flag true and the count going from 0 to 1, modified stays
		/// true and no event is raised.
		/// </summary>
		private void setModifiedState(bool x_internalModifiedState, int x_nbValuesModified)
		{
			var oldModified = this.modified;
			this.m_internalModifiedState = x_internalModifiedState;
			this.m_nbValuesModified = x_nbValuesModified;
			if (oldModified != this.modified)
			{
				this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(this.modified)));
			}
		}

		public RoboticsType type
		{
			get
			{
				return this.m_type;
			}
		}
		#endregion

		#region Constructors
		protected Collection(RoboticsType x_type)
		{
			if (x_type == null)
			{
				throw new ArgumentNullException("x_type");
			}
			this.m_type = x_type;
			this.m_identifier = new ProxyBaseIdentifier(this);
		}

		/// <summary>
		/// Each value is checked against x_type, not m_type, because m_type is assigned only after
		/// the loop; one wrong type throws NotSupportedException.
		/// </summary>
		protected Collection(RoboticsType x_type, IEnumerable<Value> x_values)
		{
			if (x_type == null)
			{
				throw new ArgumentNullException("x_type");
			}
			if (x_values == null)
			{
				throw new ArgumentNullException("x_values");
			}
			foreach (Value v in x_values)
			{
				if (v.Type != x_type)
				{
					throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, Resources.REXC_BAD_DATA_TYPE, v.Type.Name, x_type.Name));
				}
				if (v.IsModified)
				{
					this.m_nbValuesModified++;
				}
				// Subscribes to the value so that later IsModified changes adjust the modified
				// count.
				this.hookItemEvent(v);
			}
			this.m_type = x_type;
			this.m_identifier = new ProxyBaseIdentifier(this);
		}
		#endregion


		#region IDisposable Members
		/// <summary>
		/// Whether or not the object has been disposed
		/// </summary>
		public bool isDisposed
		{
			get
			{
				return m_disposed;
			}
		}

		/// <summary>
		/// Finalizes an instance of the <see cref="Collection"/> class.
		/// </summary>
		~Collection()
		{
			Dispose(false);
		}

		/// <summary>
		/// Releases the resources used by the collection.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Releases resources used by the collection.
		/// </summary>
		/// <param name="x_disposing">If <code>true</code>, dispose managed resources. Dispose native resources always.</param>
		protected virtual void Dispose(bool x_disposing)
		{
			if (m_disposed)
			{
				return;
			}

			// Values are disposed only on an explicit Dispose call; on the finalizer path they are
			// left alone.
			if (x_disposing)
			{
				// Dispose managed objects

				// dispose values
				foreach (Value v in this)
				{
					v.Dispose();
				}
			}

			// prevent re-entrancy
			m_disposed = true;
		}
		#endregion

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
		{
			foreach (Value value in this)
			{
				yield return value;
			}
		}
		#endregion

		#region Implementation

		private void hookItemEvent(Value x_value)
		{
			x_value.PropertyChanged += new PropertyChangedEventHandler(this.item_ItemChanged);
		}

		private void unhookItemEvent(Value x_value)
		{
			x_value.PropertyChanged -= new PropertyChangedEventHandler(this.item_ItemChanged);
		}

		/// <summary>
		/// Every item property change is forwarded as itemChanged, but only IsModified changes move
		/// the count. For example, two items turning modified give a count of 2; one reverting
		/// leaves 1, so modified stays true.
		/// </summary>
		private void item_ItemChanged(object x_sender, PropertyChangedEventArgs x_e)
		{
			Value value = (Value)x_sender;
			this.OnItemChanged(new NotifyCollectionItemChangedEventArgs(x_sender, x_e));
			if (x_e.PropertyName == PropertyHelper.ExtractPropertyName<bool>(() => value.IsModified))
			{
				if (value.IsModified)
				{
					nbValuesModified++;
				}
				else
				{
					nbValuesModified--;
				}

				// A negative count means a decrement came without a matching increment, so it is
				// reported as an exception rather than hidden.
				if (nbValuesModified < 0)
				{
					throw new RoboticsException("modifiedValueItems is negative. There is a programmer error somewhere, maybe the items still listens to changes after removal ?");
				}
			}
		}

		#endregion

		#region Protected members

		protected void CheckTypeConsistency(Value x_value)
		{
			if (x_value.Type != this.type)
			{
				throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, Resources.REXC_BAD_DATA_TYPE, x_value.Type.Name, this.type.Name));
			}
		}

		/// <summary>
		/// Unhooks each value before destroying it, so nothing the value raises while being
		/// destroyed reaches this collection's handlers.
		/// </summary>
		protected void DestroyValues(IEnumerable<Value> x_values)
		{
			if (x_values == null)
			{
				throw new ArgumentNullException("x_values");
			}
			foreach (Value v in x_values)
			{
				unhookItemEvent(v);
				v.Destroy();
			}
		}

		protected virtual void OnItemChanged(NotifyCollectionItemChangedEventArgs e)
		{
			if (this.itemChanged != null)
			{
				this.itemChanged(this, e);
			}
		}

		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, e);
			}
		}

		#endregion

		public abstract IEnumerator<Value> GetEnumerator();

		#region DestroyableImplementation
		public bool IsDestroyed { get { return m_isDestroyed; } }

		public void Destroy()
		{
			if (m_isDestroyed)
			{
				// allow multiple Destroy()
				return;
			}
			// The flag is set before the loop, so a Destroy call made again from a destroyed value
			// or handler returns at once.
			m_isDestroyed = true;
			foreach (Value v in this)
			{
				unhookItemEvent(v);
				v.Destroy();
			}
			OnDestroyed();
		}

		/// <summary>
		/// raises the <see cref="E:destroyed" /> event
		/// </summary>
		protected virtual void OnDestroyed()
		{
			if (this.destroyed != null)
			{
				this.destroyed(this, EventArgs.Empty);
			}
		}
		#endregion

		#region ICloneable
		object ICloneable.Clone()
		{
			return this.Clone();
		}
		#endregion

		#region SerializableImplementation
		/// <summary>
		/// Only a SaveCommit clears the collection-level flag; items that still report IsModified
		/// keep modified true through the count.
		/// </summary>
		public virtual void save(DataSerializationContext x_context)
		{
			if (x_context == null)
			{
				throw new ArgumentNullException("x_context");
			}
			if (x_context.reason == DataSerializationReason.SaveCommit)
			{
				modified = false;
			}
		}
		#endregion

		public abstract Collection Clone();

		#region INotifyCollectionChanged Members
		private NotifyCollectionChangedEventHandler collectionChanged;
		public event NotifyCollectionChangedEventHandler CollectionChanged
		{
			// Lock-free subscribe: reads the current delegate, combines the new handler, and
			// stores the result only if no other thread changed the field meanwhile, retrying
			// otherwise.
			add
			{
				NotifyCollectionChangedEventHandler old = this.collectionChanged;
				NotifyCollectionChangedEventHandler compare;
				do
				{
					compare = old;
					NotifyCollectionChangedEventHandler newer = (NotifyCollectionChangedEventHandler)Delegate.Combine(compare, value);
					old = Interlocked.CompareExchange(ref this.collectionChanged, newer, compare);
				} while (old != compare);
			}
			// Same compare-and-retry loop as add, removing the handler instead.
			remove
			{
				NotifyCollectionChangedEventHandler old = this.collectionChanged;
				NotifyCollectionChangedEventHandler compare;
				do
				{
					compare = old;
					NotifyCollectionChangedEventHandler newer = (NotifyCollectionChangedEventHandler)Delegate.Remove(compare, value);
					old = Interlocked.CompareExchange(ref this.collectionChanged, newer, compare);
				} while (old != compare);
			}
		}

		/// <summary>
		/// Notifies observers of CollectionChange.  Considered the sister implementation of 
		/// OnPropertyChanged.  For every Add/Remove/etc, this method should be called to allow
		/// the bindings to properly react to changes in the underlying collection
		/// </summary>
		/// <param name="x_e"></param>
		protected virtual void onCollectionChanged(NotifyCollectionChangedEventArgs x_e)
		{
			var action = x_e.Action;
			switch (action)
			{
				// Structural changes always set the collection-level flag; each added item that is
				// already modified raises the count, and each one is hooked.
				case NotifyCollectionChangedAction.Add:
					//EditorUI WPF is using DataBinding, if we don't set modified in add, it a databinding may not be set for this property
					this.modified = true;
					foreach (var item in x_e.NewItems)
					{
						if (((Value)item).IsModified)
						{
							nbValuesModified++;
						}
						hookItemEvent((Value)item);
					}
					break;
				// Removed items that were modified lower the count, and they are unhooked so their
				// later changes no longer reach this collection.
				case NotifyCollectionChangedAction.Remove:
					this.modified = true;
					foreach (var item in x_e.OldItems)
					{
						if (((Value)item).IsModified)
						{
							nbValuesModified--;
						}

						unhookItemEvent((Value)item);
					}
					break;
				case NotifyCollectionChangedAction.Move:
					this.modified = true;
					break;
				// Treated as a remove of OldItems followed by an add of NewItems, so the count and
				// the subscriptions stay balanced.
				case NotifyCollectionChangedAction.Replace:
					this.modified = true;
					foreach (var item in x_e.OldItems)
					{
						if (((Value)item).IsModified)
						{
							nbValuesModified--;
						}

						unhookItemEvent((Value)item);
					}
					foreach (var item in x_e.NewItems)
					{
						if (((Value)item).IsModified)
						{
							nbValuesModified++;
						}
						hookItemEvent((Value)item);
					}
					break;
				// After a reset the item list may be entirely different, so every current item is
				// unhooked and then hooked again, which avoids double subscription, and the
				// modified count is rebuilt from scratch.
				case NotifyCollectionChangedAction.Reset:
					var nbValues = 0;
					foreach (var item in this)
					{
						unhookItemEvent(item);
					}
					foreach (var item in this)
					{
						if (item.IsModified)
						{
							nbValues++;
						}

						hookItemEvent(item);
					}

					// Replaces the count with the fresh tally. For example, if 3 of 5 current
					// items are modified, the count becomes 3.
					nbValuesModified = nbValues;
					this.modified = true;
					break;
				default:
					throw new NotSupportedException();
			}

			// The delegate is copied once so that concurrent subscription changes cannot alter the
			// list during dispatch.
			NotifyCollectionChangedEventHandler handler = this.collectionChanged;
			if (handler != null)
			{
				// Not calling CollectionView directly , bug 85186
				if (x_e.Action != NotifyCollectionChangedAction.Reset && (x_e.NewItems == null || x_e.NewItems.Count == 1) && (x_e.OldItems == null || x_e.OldItems.Count == 1))
				{
					// Single-item, non-reset changes are forwarded unchanged to every listener.
					handler(this, x_e);
					return;
				}
				// Multi-item or reset changes are sent one listener at a time. A WPF
				// CollectionView is asked to Refresh instead, since it rejects multi-item change
				// events, while every other listener still gets the original event.
				Delegate[] delegates = handler.GetInvocationList();
				for (var i = 0; i < delegates.Length; i++)
				{
					NotifyCollectionChangedEventHandler tmp = (NotifyCollectionChangedEventHandler)delegates[i];
					if (isCollectionView(tmp.Target))
					{
						refreshCollectionView(tmp.Target);
						continue;
					}
					tmp(this, x_e);
				}
			}
		}

		/// <summary>
		/// Tests the listener's class by name, so that no WPF type is loaded where WPF is absent.
		/// </summary>
		private static bool isCollectionView(object x_target)
		{
			for (Type type = x_target?.GetType(); type != null; type = type.BaseType)
			{
				if (type.FullName == "System.Windows.Data.CollectionView")
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The only mention of the WPF CollectionView, kept apart so that the methods every change
		/// runs through do not need WPF to be compiled.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void refreshCollectionView(object x_target)
		{
			((System.Windows.Data.CollectionView)x_target).Refresh();
		}
		#endregion

		#region ICollection Members

		void ICollection<Value>.Add(Value x_item)
		{
			this.Add(x_item);
		}

		void ICollection<Value>.Clear()
		{
			this.Clear();
		}

		void ICollection<Value>.CopyTo(Value[] x_array, int x_arrayIndex)
		{
			this.CopyTo(x_array, x_arrayIndex);
		}

		/// <summary>
		/// Always writable; changes go through the protected abstract Add, Clear and Remove that
		/// subclasses implement.
		/// </summary>
		public bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		public abstract void accept(ICollectionVisitor x_visitor);
		public abstract int Count
		{
			get;
		}
		protected abstract void Add(Value x_item);
		protected abstract void Clear();
		public abstract bool Contains(Value x_item);
		protected abstract void CopyTo(Value[] x_array, int x_arrayIndex);
		public abstract bool Remove(Value x_item);
		public abstract void RemoveRange(Value[] x_values);
		#endregion

		public CollectionIdentifier identifier
		{
			get
			{
				return m_identifier;
			}
			// Acts as a one-time assignment: if a real identifier is already set, a non-null value
			// throws NotSupportedException, while null clears it.
			internal set
			{
				var tmpRealIdentifier = m_identifier.realIdentifier;
				while (tmpRealIdentifier != null)
				{
					if (value == null)
					{
						break;
					}
					throw new NotSupportedException(Resources.REXC_COLLECTION_ALREADY_IDENTIFIER);
				}
				m_identifier.realIdentifier = value;
			}
		}

		#region Private fields

		private RoboticsType m_type;
		/// <summary>
		/// Collection-level change flag, set by every structural change and cleared by a commit
		/// save.
		/// </summary>
		private bool m_internalModifiedState;
		private int m_nbValuesModified;
		/// <summary>
		/// Created in the constructors with this collection as its argument; the identifier setter
		/// only changes its realIdentifier.
		/// </summary>
		private ProxyBaseIdentifier m_identifier;
		private bool m_isDestroyed;
		private bool m_disposed;
		#endregion
	}
}
