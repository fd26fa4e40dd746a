using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Zenrolia.Collections;
using Zenrolia.ComponentModel;
using Zenrolia.Robotics.Language;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;
using Zenrolia.Robotics.Language.Values;

namespace Zenrolia.Robotics.Collections
{
	/// <summary>
	/// Collection of geometric values
	/// </summary>
	[Serializable]
	public sealed class GeometricArrayCollection : ArrayCollection, IGeometricCollection
	{
		/// <summary>
		/// Father which is reference for all children. Contains a Father if all children share the same reference father.
		/// </summary>
		[NonSerialized]
		private Father commonFather;

		/// <summary>
		/// The uniqueFather management
		/// </summary>
		[NonSerialized]
		private readonly UniqueFatherManagement fatherManagement;

		/// <summary>
		/// Builds one value per element of the multi-dimensional array, each created against the
		/// same father, so a new collection starts with a common father. The element count is the
		/// product given by getCount over the dimensions.
		/// </summary>
		private static Value[] createValues(GeometricType type, IList<int> dimensions, Father father)
		{
			if (dimensions == null) throw new ArgumentNullException(lx.com(24317));
			if (type == null) throw new ArgumentNullException(lx.com(24315));
			Value[] result = new Value[getCount(dimensions)];
			for (int i = 0; i < result.Length; i++)
				result[i] = type.CreateValue(father);
			return result;
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="GeometricArrayCollection"/> class.
        /// </summary>
        /// <param name="type"><see cref="GeometricType"/> of the collection</param>
        /// <param name="dimensions">Dimensions of the collection</param>
        /// <param name="father">Father on which children applies</param>
        /// <exception cref="ArgumentNullException">type</exception>
        internal GeometricArrayCollection(GeometricType type, IList<int> dimensions, Father father)
			: this(type, dimensions, createValues(type, dimensions, father), father)
		{
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="GeometricArrayCollection"/> class.
        /// </summary>
        /// <param name="type">Type of the items</param>
        /// <param name="dimensions">Dimensions of the collection</param>
        /// <param name="value">Items of the collection</param>
        /// <param name="father">Father on which children applies</param>
        internal GeometricArrayCollection(GeometricType type, IList<int> dimensions, Value[] value, Father father)
			: base(type, dimensions, value)
		{
			// The common father is set before the management is built, because the management only
			// counts children and never writes this field.
			commonFather = father;
			// The children are counted here once, so IsUniqueFather is right as soon as the
			// constructor returns.
			fatherManagement = new UniqueFatherManagement(this, value.Cast<Child>());
			fatherManagement.PropertyChanged += Uniquefather_PropertyChanged;
		}

		/// <summary>
		/// Is each item in the collection have a unique father
		/// </summary>
		public bool IsUniqueFather => fatherManagement.isUniqueFather;

		/// <summary>
		/// Gets or sets a value indicating whether to raise the event IsUniqueFatherChanged.
		/// </summary>
		private bool SuspendFatherEvent { get; set; }

		/// <summary>
		/// Gets a <see cref="Father"/> if all children share the same reference father.
		/// </summary>
		public Father Father => commonFather;

		/// <summary>
		///Manage the collection changed action.
		/// </summary>
		/// <param name="e">The <see cref="NotifyCollectionChangedEventArgs"/> instance containing the event data (action, old state and new state in function of the executed collection change).</param>
		protected override void onCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			// Father treatment
            switch (e.Action)
            {
                // Each arm updates the reference counts and then falls into Move, so the common
                // father is recomputed after every kind of change.
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    fatherManagement.SetFathers(e.NewItems.Cast<Child>().ToArray());
                    goto case System.Collections.Specialized.NotifyCollectionChangedAction.Move;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    fatherManagement.RemoveFathers(e.OldItems.Cast<Child>().ToArray());
                    goto case System.Collections.Specialized.NotifyCollectionChangedAction.Move;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                    fatherManagement.ReplaceFather(e.OldItems.Cast<Child>().ToArray(), e.NewItems.Cast<Child>().ToArray());
                    goto case System.Collections.Specialized.NotifyCollectionChangedAction.Move;
                // A reset carries no item lists, so all counts are rebuilt from the current
                // content.
                case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                    // Handle new Fathers
                    fatherManagement.SetReset(this.Cast<Child>().ToArray());
                    goto case System.Collections.Specialized.NotifyCollectionChangedAction.Move;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                    // Update root
                    Child c1 = (Child)this.First();
                    Father father = c1.Father;
                    if (IsUniqueFather)
                    {
                        // Reference comparison means that an equal but distinct father instance
                        // still counts as a change and is reported.
                        if (!ReferenceEquals(Father, father))
                        {
                            commonFather = father;
                            onFatherChanged(this.Cast<Child>().ToList());
                        }
                    }
                    else if (Father != null)
                    {
                        commonFather = null;
                        onFatherChanged(this.Cast<Child>().ToList());
                    }
                    break;
                // Any action outside the five known ones is rejected before the base class can
                // raise its own event.
                default:
                    throw new NotSupportedException(lx.com(24310));
            }
			// The base notification runs last, so listeners already see the updated Father and
			// IsUniqueFather.
			base.onCollectionChanged(e);
		}

		/// <summary>
		/// Raises the <see cref="E:ItemChanged"/> event.
		/// </summary>
		/// <param name="e">The <see cref="NotifyCollectionItemChangedEventArgs"/> instance containing the event data.</param>
		protected override void OnItemChanged(NotifyCollectionItemChangedEventArgs e)
		{
            // SetFather turns this flag on while it assigns fathers in bulk. That keeps per-item
            // updates from being counted twice before its own SetReset.
            switch (e.PropertyName == $"{nameof(Child.Father)}" && !SuspendFatherEvent)
            {
                case true:
                    {
                        Child item = (Child)e.item;
                        FatherChangedEventArgs info = (FatherChangedEventArgs)e.information;
                        // The old father and id come from the event arguments, because the item
                        // already holds the new father and the old entry could not be found any
                        // other way.
                        fatherManagement.UpdateFather(item, info.oldFather, info.oldFatherId);
                        if (!fatherManagement.isUniqueFather && commonFather != null)
                        {
                            commonFather = null;
                            // Only the one item that changed is reported, not the whole
                            // collection.
                            onFatherChanged(new Child[] { item });
                        }
                        else
                        {
                            Father father = ((Child)this.First()).Father;
                            if (fatherManagement.isUniqueFather && !ReferenceEquals(commonFather, father))
                            {
                                commonFather = father;
                                onFatherChanged(new Child[] { item });
                            }
                        }
                        break;
                    }
            }
			base.OnItemChanged(e);
		}

		/// <summary>
		/// Creates a new item value.
		/// </summary>
		/// <returns>The value</returns>
		/// <remarks>
		/// The value is created with the father of the collection.
		/// </remarks>
		protected override Value createValue()
		{
			// New elements inherit the current common father, which is null when the children
			// disagree.
			GeometricType geometricType = (GeometricType)type;
			return geometricType.CreateValue(Father);
		}

		///<inheritdoc/>
		public override void save(DataSerializationContext context)
		{
			// Null check
			if (context == null) throw new ArgumentNullException(lx.com(24252));
			switch (context.format)
			{
			// DATA_V2 needs no extra data here, and the base save does all of the writing.
			case DataFormat.DATA_V2:
				break;
			// The legacy format stores the father once for the whole array, taken from the first
			// element, so the array must hold at least one item.
			case DataFormat.DATA_V0:
			{
				DataSerializationContextV0 context0 = (DataSerializationContextV0)context;
				XElement element = new XElement(context0.context.getFatherName((GeometricType)type));
				Child item = (Child)this[0];
				ValueHelper.saveFather(new DataSerializationContextV0(context0, element, true), lx.com(24244), lx.com(24242), lx.com(24233), item.FatherId, item.Father);
				break;
			}
			}
            // The base save runs for every format, after any father element has been added.
            base.save(context);
		}

		///<inheritdoc/>
		public override void accept(ICollectionVisitor visitor)
		{
			visitor.Visit(this);
		}

		/// <inheritdoc />
		public override Collection Clone()
		{
			// The elements are cloned one by one so the copy shares no values with this
			// collection.
			Value[] values = new Value[Count];
			int j = 0;
			foreach (Value item in this) values[j++] = item.Clone();
			// A null father is passed because the common father follows from the cloned children's
			// fathers in the management, not from this argument.
			return new GeometricArrayCollection(type as GeometricType, dimensions, values, null);
		}

		void IGeometricCollection.SetFather(Father father, IList<Child> children)
		{
			// Check null
			if (father != null)
			// Check application
			{
				// A father from another application is refused, with one exception: a father whose
				// identifier is a root identifier is accepted from anywhere.
				if (!(father.Identifier is RootIdentifier) && father.Identifier.Application != identifier.Application) throw new ArgumentException(lx.com(24221));
			}
			// Suspend event
			SuspendFatherEvent = true;
			// The finally block always clears the suspend flag and raises the event, even when
			// setting a child's father throws partway through.
			try
			{
				// Set all fathers of all items
				foreach (Child child in children)
					child.Father = father;
				// Update Father collection
				fatherManagement.SetReset(this.Cast<Child>().ToArray());
				// The counts are rebuilt first, so this reads the uniqueness after all the
				// assignments. The common father is set only if every child now shares it.
				commonFather = IsUniqueFather ? father : null;
			}
			finally
			{
				// Un suspend event
				SuspendFatherEvent = false;
				// Fire event
				onFatherChanged(children);
			}
		}

		/// <summary>
		/// Raises the property changed event of <see cref="Father"/> for the given children.
		/// </summary>
		/// <param name="children">The children whose father changed.</param>
		private void onFatherChanged(IList<Child> children)
		{
			// The property name is taken from the expression, so a rename of Father stays
			// consistent.
			string propertyName = PropertyHelper.ExtractPropertyName(() => Father);
			OnPropertyChanged(new FatherCollectionChangedEventArgs(propertyName, children));
		}

		/// <summary>
		/// Handles a property change of the unique father management.
		/// </summary>
		private void Uniquefather_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Only a change of the uniqueness flag is forwarded, under this collection's own
			// property name.
			if (e.PropertyName == lx.com(24133))
            {
                string propertyName = PropertyHelper.ExtractPropertyName(() => this.IsUniqueFather);
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
	}

	/// <summary>
	/// Extension class
	/// </summary>
	public static class GeometricCollectionExtensions
	{
		/// <summary>
		/// Determines whether the specified father fits the collection.
		/// </summary>
		/// <param name="father">The father.</param>
		/// <param name="collection">The collection to test.</param>
		/// <returns><see langword="true"/> if the specified father fits the collection otherwise, <see langword="false"/>.</returns>
		public static bool AcceptFather(this IGeometricCollection collection, Father father)
		{
			// Check null
			if (father == null) return false;
			// Check father type
			if ((((Collection)collection).type as GeometricType).AcceptFather(father.Type))
				// Check children supply the father
				if (collection.hasRelevantFather(father)) return Enumerable.Cast<Child>((Collection)collection).All(child => child.AcceptFather(father));
			// This is reached when the father's type does not fit, or when its application cannot
			// be related to this collection's.
			return false;
		}

		/// <summary>
		/// Determines whether the collection has relevant father.
		/// </summary>
		/// <param name="collection">Collection the tested.</param>
		/// <param name="value">Value the reference value</param>
		/// <returns><see langword="true" /> if the collection has relevant father, otherwise <see langword="false" />.</returns>
		private static bool hasRelevantFather(this IGeometricCollection collection, Value value)
		{
			// A value without a ValueIdentifier, a collection without an application, or a value
			// from the same application is always relevant.
			ValueIdentifier identifier = value.Identifier as ValueIdentifier;
			VALApplication application = ((Collection)collection).identifier.Application;
			if (identifier == null || application == null || identifier.Application == application)
				return true;
			// A value from another application is relevant only when a library of this application
			// maps its source.
			ValueIdentifier similar = application.libraries.getValueIdentifierBySource(identifier);
			return similar != null;
		}
	}
}
