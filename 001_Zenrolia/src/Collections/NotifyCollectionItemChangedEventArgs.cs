/*
 * Pairs an item's PropertyChanged event data with the item that raised it, so a collection can
 * re-raise changes from all of its items through one event. The property name is copied into the
 * base class, and the original event data stays available through information. Two instances are
 * equal when they name the same item and the same property, and the hash mixes those two values.
 */
namespace Zenrolia.Collections
{
    using System.ComponentModel;

    /// <summary>Notify collection item changed event args</summary>
    public class NotifyCollectionItemChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>ToU changed event args</summary>
        private readonly PropertyChangedEventArgs m_toUChangedEventArgs;
        
        /// <summary>The item.</summary>
        private readonly object m_item;

        public PropertyChangedEventArgs information
        {
            get
            {
                return this.m_toUChangedEventArgs;
            }
        }

        public object item
        {
            get
            {
                return this.m_item;
            }
        }

        /// <summary>Initializes a new instance of the <see cref="NotifyCollectionItemChangedEventArgs"/> class.</summary>
        /// <param name="x_item">The item.</param>
        /// <param name="x_information">The information.</param>
        public NotifyCollectionItemChangedEventArgs(object x_item, PropertyChangedEventArgs x_information)
            : base(x_information.PropertyName) {
            // A null information argument fails in the base call above before this body runs,
            // because its PropertyName is read there.
            this.m_item = x_item;
            this.m_toUChangedEventArgs = x_information;
        }

        /// <inheritdoc />
        public override bool Equals(object x_obj)
        {
            if (this == x_obj)
            { 
                return true; 
            }

            var e = x_obj as NotifyCollectionItemChangedEventArgs;

            if (e == null)
            { 
                return false; 
            }

            // The static object.Equals accepts null items and otherwise defers to the item's own
            // Equals.
            if (Equals(e.item, this.item))
            {
                return Equals(e.PropertyName, this.PropertyName);
            }

            return false;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return (this.PropertyName == null ? 0 : this.PropertyName.GetHashCode()) ^ (this.item == null ? 0 : this.item.GetHashCode());
        }
    }
}
