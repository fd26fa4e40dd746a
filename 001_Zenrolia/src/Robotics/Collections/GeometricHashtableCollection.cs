using Zenrolia.Collections;
using Zenrolia.ComponentModel;
using Zenrolia.Robotics.Language;
using Zenrolia.Robotics.Language.Types;
using Zenrolia.Robotics.Language.Values;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace Zenrolia.Robotics.Collections
{
    using lx = HiddenStrings;

    /// <summary>
    /// Represents the heterogeneous collection of items associated with unique, string-type keys that allows fast
    /// searching and direct fast access with keys, and you can directly search or get access to the keys, values or items.
    /// The type system and its content can be checked at runtime and you can directly know which is the expected type of
    /// the collection. For heterogeneous or homogeneous tables, the value of the accessed element is created at runtime
    /// (only list of geometric items).
    /// </summary>
    [Serializable]
    sealed public class GeometricHashtableCollection : HashtableCollection, IGeometricCollection
    {

        #region Member Variables

        [NonSerialized]
        Father fatherVal;
        [NonSerialized]
        UniqueFatherManagement geometricHelper;

        #endregion Member Variables

        #region Constructors

        internal GeometricHashtableCollection( GeometricType type, Father x_father )
            : this( type, new Dictionary<string, Value>(), x_father )
        {
        }

        internal GeometricHashtableCollection( GeometricType type, IDictionary<string, Value> dictionary, Father x_father )
            : base( type, dictionary )
        {
            fatherVal = x_father;
            // Existing dictionary values are treated as Child items, so the helper's uniqueness
            // cache starts out matching the initial content.
            geometricHelper = new UniqueFatherManagement( this, dictionary.Values.Cast<Child>() );
            geometricHelper.PropertyChanged += geometricHelper_PropertyChanged;
        }

        #endregion Constructors

        #region Properties

        public bool IsUniqueFather
        {
            get
            {
                return geometricHelper.isUniqueFather;
            }
        }

        bool SuspendFatherEvent
        {
            get;
            set;
        }

        public Father Father
        {
            get
            {
                return fatherVal;
            }
        }

        #endregion Properties

        #region Methods

        public override Value addNewValue( string x_key )
        {
            // New values are created with the current shared father, which is null when the items
            // have differing fathers.
            Value value = ((GeometricType)type).CreateValue( Father );
            AddPair( x_key, value );
            return value;
        }

        void geometricHelper_PropertyChanged( object sender, System.ComponentModel.PropertyChangedEventArgs e )
        {
            if( e.PropertyName == global::lx.com( 24133 ) )
            {
                string propertyName = PropertyHelper.ExtractPropertyName( () => IsUniqueFather );
                OnPropertyChanged( new System.ComponentModel.PropertyChangedEventArgs( propertyName ) );
            }
        }

        protected override void onCollectionChanged( NotifyCollectionChangedEventArgs e )
        {
            switch( e.Action )
            {
                case NotifyCollectionChangedAction.Add:
                    geometricHelper.SetFathers( e.NewItems.Cast<Child>().ToArray() );
                    // Each action first updates the helper's cache, then falls through to the Move
                    // block so the shared father is re-derived from the current items after every
                    // change.
                    goto case NotifyCollectionChangedAction.Move;
                case NotifyCollectionChangedAction.Remove:
                    geometricHelper.RemoveFathers( e.OldItems.Cast<Child>().ToArray() );
                    goto case NotifyCollectionChangedAction.Move;
                case NotifyCollectionChangedAction.Replace:
                    geometricHelper.ReplaceFather( e.OldItems.Cast<Child>().ToArray(), e.NewItems.Cast<Child>().ToArray() );
                    goto case NotifyCollectionChangedAction.Move;
                case NotifyCollectionChangedAction.Reset:
                    geometricHelper.SetReset( this.Cast<Child>().ToArray() );
                    goto case NotifyCollectionChangedAction.Move;
                case NotifyCollectionChangedAction.Move:
                    // On an empty collection the father is left as it was, since there is no item
                    // to derive it from.
                    if( Count > 0 )
                    {
                        // Once isUniqueFather holds, every item has the same father, so the first
                        // one stands for all of them.
                        Child child = (Child)this.First();
                        /* setting child father is no more available in _father_ collection */
                        if( geometricHelper.isUniqueFather )
                        {
                            if( Father != child.Father )
                            {
                                fatherVal = child.Father;
                                OnFatherChanged( this.Cast<Child>().ToList() );
                            }
                        }
                        else if( Father != null )
                        {
                            fatherVal = null;
                            OnFatherChanged( this.Cast<Child>().ToList() );
                        }
                    }
                    break;

                default:
                    // Only the five standard NotifyCollectionChangedAction values reach here, so
                    // any other action is rejected before the base class notifies anyone.
                    throw new NotSupportedException();
            }

            // The helper and fatherVal are brought up to date before base listeners are notified,
            // so handlers see the new father state.
            base.onCollectionChanged( e );
        }

        protected override void OnItemChanged( NotifyCollectionItemChangedEventArgs e )
        {
            base.OnItemChanged( e );
            Child child =  (Child)e.item;

            if( e.PropertyName != PropertyHelper.ExtractPropertyName( () => child.Father ) )
            {
                return;
            }

            // While SetFather runs, the flag skips the per-item cache update, because SetFather
            // rebuilds the whole cache itself and raises a single notification at the end.
            if( SuspendFatherEvent == false )
            {
                FatherChangedEventArgs args = (FatherChangedEventArgs)e.information;
                // The old father and its id from the event args let the helper move this child out
                // of its previous group without a full rescan.
                geometricHelper.UpdateFather( child, args.oldFather, args.oldFatherId );
                /* setting child father is no more available in _father_ collection */
                if( geometricHelper.isUniqueFather == false
                    && fatherVal != null )
                {
                    // The items stopped sharing one father, so the collection father becomes null
                    // and only the child that changed is reported.
                    fatherVal = null;
                    OnFatherChanged( new[] { child } );
                    return;
                }
                else
                {
                    // This branch only runs with an empty collection father or with a single
                    // shared father, so the first item's father is the candidate.
                    Father newFather = ((Child)this.First()).Father;
                    if( geometricHelper.isUniqueFather )
                    {
                        if( fatherVal != newFather )
                        {
                            fatherVal = newFather;
                        }
                        else
                        {
                            // no father change
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                }
            }

            // This is reached when the shared father changed, or when a suspended SetFather is
            // running; in that case fatherVal is left to SetFather.
            OnFatherChanged( new[] { child } );
        }

        public override void accept( ICollectionVisitor x_visitor )
        {
            x_visitor.Visit( this );
        }

        public override Collection Clone()
        {
            var dic = m_values.ToDictionary( e => e.Key, e => e.Value.Clone() );
            // The clone gets no father of its own; it is not passed on and is derived from the
            // cloned items only when the collection next changes.
            return new GeometricHashtableCollection( (GeometricType)type, dic, null );
        }

        void IGeometricCollection.SetFather( Father father, IList<Child> children )
        {
            // This method is valid
            // both for setting a father and for setting to null
            if( father != null )
            {
                RootIdentifier fatherRoot = father.Identifier as RootIdentifier;
                // A father identified by a RootIdentifier is accepted from any application; any
                // other father must belong to this collection's application.
                if( fatherRoot == null && father.Identifier.Application != identifier.Application )
                {
                    throw new ArgumentException( lx.lx._572bdd7172b44022adb454fd4eae13c9 );
                }
            }

            // Setting each child's father raises item events; suspending them avoids one
            // notification per child and avoids half-updated cache state.
            SuspendFatherEvent = true;
            try
            {
                foreach( Child child in children )
                {
                    child.Father = father;
                }

                // A full reset recomputes whether all items now share one father, since only some
                // of the children may have been reassigned.
                geometricHelper.SetReset( this.Cast<Child>().ToArray() );
                // The given father becomes the collection father only when it now applies to every
                // item; otherwise the father is null.
                fatherVal = IsUniqueFather ? father : null;
            }
            finally
            {
                SuspendFatherEvent = false;
                // Raised in finally, so listeners are notified even when setting a child's father
                // throws partway through the loop.
                OnFatherChanged( children );
            }
        }

        private void OnFatherChanged( IList<Child> e )
        {
            string propertyName = Zenrolia.ComponentModel.PropertyHelper.ExtractPropertyName( () => Father );
            OnPropertyChanged( new FatherCollectionChangedEventArgs( propertyName, e ) );
        }

        #endregion Methods

    }
}
