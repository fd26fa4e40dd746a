/*
 * Pairs an item's PropertyChanging event data with the item that is about to change, for the
 * collection's itemChanging event. The property name is passed to the base class, and the original
 * arguments are kept as they are and exposed through information.
 */
namespace Zenrolia.Collections
{
    using System.ComponentModel;

    public class NotifyCollectionItemChangingEventArgs : PropertyChangingEventArgs
    {
        /// <value>The item.</value>
        private readonly object m_item;

        public PropertyChangingEventArgs information
        {
            get
            {
                return this.toUChangingEventArgs;
            }
        }

        /// <value>The toU changing event args.</value>
        private readonly PropertyChangingEventArgs toUChangingEventArgs;

        /// <summary>Gets the item.</summary>
        /// <value>The item.</value>
        public object item
        {
            get
            {
                return this.m_item;
            }
        }

        /// <summary>Initializes a new instance of the <see cref="NotifyCollectionItemChangingEventArgs"/> class.</summary>
        /// <param name="x_item">The item.</param>
        /// <param name="x_e">The Changing information.</param>
        public NotifyCollectionItemChangingEventArgs(object x_item, PropertyChangingEventArgs x_e)
            : base(x_e.PropertyName) {
            // This type does not override Equals or GetHashCode, so its instances compare by
            // reference, unlike the changed-event args.
            this.m_item = x_item;
            this.toUChangingEventArgs = x_e;
        }
    }
}
