using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Zenrolia.Robotics.Collections;
using Zenrolia.Robotics.Language.Types;

namespace Zenrolia.Robotics.Language.Values
{
	/// <summary>
	/// Describes the root interface that allows to build hierachical structures and allows children.
	/// </summary>
	[Serializable]
	public abstract class Father: Child
	{
		#region Properties

		/// <summary>
		/// Owned by this father and changed only through Child.setFather, removeFather and
		/// OnDestroyed, which keep it in step with each child's Father.
		/// </summary>
		private ObservableCollection<Child> m_children;
		/// <summary>
		/// Not serialized; the getter rebuilds the read-only view on demand over the same
		/// collection.
		/// </summary>
		[NonSerialized]
		private ReadOnlyObservableCollection<Child> m_childrenView;

		/// <summary>
		/// Gets the children core.
		/// </summary>
		/// <value>The children core.</value>
		internal ObservableCollection<Child> ChildrenCore
		{
			get
			{
				return m_children;
			}
		}

		/// <summary>
		/// Gets the children.
		/// </summary>
		/// <value>The children.</value>
		public ReadOnlyObservableCollection<Child> Children
		{
			get
			{
				return m_childrenView ?? (m_childrenView = new ReadOnlyObservableCollection<Child>(m_children));
			}
		}
		#endregion

		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="Father"/> class.
		/// </summary>
		/// <param name="father">The father.</param>
		/// <param name="type">The system structure type.</param>
		protected Father(Father father, GeometricType type)
			: base(father, type)
		{
			// Created after the base constructor, which may already have attached this father to
			// its own father.
			createChildren();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Father" /> class.
		/// </summary>
		/// <param name="father">The father.</param>
		/// <param name="value">The value.</param>
		protected Father(Father father, Father value)
			: base(father, value)
		{
			createChildren();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Father"/> class.
		/// </summary>
		/// <param name="value">The value.</param>
		protected Father(Father value)
			: base(value)
		{
			createChildren();
		}

		private void createChildren()
		{
			m_children = new ObservableCollection<Child>();
			// Every change to the children list is reported through OnChildrenChanged.
			m_children.CollectionChanged += ChildrenCollectionChanged;
		}
		#endregion

		#region Overridden methods

		/// <summary>
		/// Dispose of the object.
		/// </summary>
		/// <param name="disposing"><see langword="true"/> to releases both managed and unmanaged resources; <see langword="false"/> to releases only unmanaged resources.</param>
		/// <seealso cref="Dispose(bool)"/>
		/// <seealso cref="Destroy"/>
		/// <seealso cref="DestroyCore"/>
		/// <seealso cref="OnDestroying"/>
		/// <seealso cref="OnDestroyed"/>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Unsubscribes first, then the base Dispose detaches this father from its own
				// father.
				m_children.CollectionChanged -= ChildrenCollectionChanged;
			}

			base.Dispose(disposing);
		}
		#endregion

		#region Methods

		/// <summary>
		/// Accepts the specified visitor.
		/// </summary>
		/// <param name="x_visitor">The visitor.</param>
		public abstract void accept(IFatherVisitor x_visitor);

		/// <summary>
		/// Accepts the specified visitor.
		/// </summary>
		/// <param name="visitor">The visitor.</param>
		/// <exception cref="ArgumentNullException"><paramref name="visitor" /> is <see langword="null" />.</exception>
		public override void Accept(IValueVisitor visitor)
		{
			// The cast makes the visitor receive the Child overload.
			visitor.Visit((Child)this);
		}

		/// <summary>
		/// Accepts the specified visitor.
		/// </summary>
		/// <param name="visitor">The visitor.</param>
		/// <exception cref="ArgumentNullException"><paramref name="visitor" /> is <see langword="null" />.</exception>
		public override void Accept(IChildVisitor visitor)
		{
			visitor.Visit(this);
		}

		/// <summary>
		/// Actions to perform when the value has been destroyed.
		/// </summary>
		protected override void OnDestroyed()
		{
			// Groups children by the collection that owns their identifier, so each collection is
			// detached in one call. Children whose identifier is neither a ValueIdentifier nor an
			// ExternIdentifier fall under a null key.
			var children = Children
				.Select(a => new { child = a, vi = a.Identifier as ValueIdentifier})
				.Select(a => new { a.child, a.vi, ei = a.child.Identifier as ExternIdentifier})
				.Select(a => new { a.child, collection = a.vi != null ? a.vi.baseIdentifier.collection : (a.ei != null ? a.ei.collection : null) })
				.GroupBy(a => a.collection, a => a.child)
				;

			// GroupBy reads the whole children list on first enumeration, so the removals done
			// below do not disturb the loop.
			foreach (var collection in children)
			{
				var gc = collection.Key as IGeometricCollection;
				if (gc != null)
				{
					// A collection that is not unique-father detaches just the listed children. A
					// unique-father collection has its own father cleared as a whole.
					if (!gc.IsUniqueFather)
					{
						gc.SetFather(null, collection.ToArray());
					}
					else
					{
						ValueHelper.setFather(collection.Key, null);
					}
				}
				else
				{
					// The null-key group and other non-geometric collections are detached one
					// child at a time.
					foreach (var child in collection)
					{
						ValueHelper.setFather(child, null);
					}
				}
			}

			base.OnDestroyed();
		}

		private void ChildrenCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Derived classes react by overriding OnChildrenChanged instead of subscribing.
			OnChildrenChanged(e);
		}

		/// <summary>
		/// Raises the <see cref="E:ChildrenChanged"/> event.
		/// </summary>
		/// <param name="e">The <see cref="System.Collections.Specialized.NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
		protected virtual void OnChildrenChanged(NotifyCollectionChangedEventArgs e)
		{
		}
		#endregion
	}
}
