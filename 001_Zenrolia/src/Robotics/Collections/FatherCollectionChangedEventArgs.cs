namespace Zenrolia.Robotics.Collections {
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using Zenrolia.Robotics.Language.Values;

    /// <summary>
    /// Represents a set of changes made to a <see cref="FatherCollection"/>.
    /// </summary>
    /// <seealso cref="System.ComponentModel.PropertyChangedEventArgs" />
    public class FatherCollectionChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Fixed at construction; handlers receive read-only access and cannot add or remove
        /// entries.
        /// </summary>
        private readonly ReadOnlyCollection<Child> children;
        /// <summary>
        /// Gets a list containing all items that were either added or removed.
        /// </summary>
        /// <value>
        /// The children.
        /// </value>
        public ReadOnlyCollection<Child> Children
        {
            get
            {
                return this.children;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FatherCollectionChangedEventArgs" /> class.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="children">The children.</param>
        /// <exception cref="System.ArgumentNullException">Throws when <paramref name="children"/> is null.</exception>
        public FatherCollectionChangedEventArgs (string propertyName, IList<Child> children) : base(propertyName)
        {
            // Checked before wrapping so the exception names this parameter, not the wrapper's own
            // argument.
            if (children == null) {
                throw new ArgumentNullException(nameof(children));
            }

            // The wrapper keeps a reference to the caller's list rather than a copy, so later
            // changes to that list still show through Children; pass a list that is not modified
            // afterwards.
            this.children = new ReadOnlyCollection<Child>(children);
        }
    }
}
