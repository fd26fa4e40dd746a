using Zenrolia.Robotics.Language.Values;
using Zenrolia.Robotics.Collections;
using System.ComponentModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zenrolia.Robotics.Collections
{
    /// <summary>
    /// Keeps the reference counts of the fathers of the children of a collection.
    /// </summary>
    internal class UniqueFatherManagement : INotifyPropertyChanged
    {
        /// <summary>
        /// Refernce count for a father.
        /// </summary>
        [NonSerialized]
        private Dictionary<Father, int> refsFather;

        /// <summary>
        /// Reference count for fatherId of children without father.
        /// </summary>
        private Dictionary<string, int> refsFatherId;

        /// <summary>
        /// The cached collection count, -1 when not yet known.
        /// </summary>
        [NonSerialized]
        private int cachedCount;

        /// <summary>
        /// The managed collection.
        /// </summary>
        [NonSerialized]
        private Collection collection;
        #region INotifyPropertyChanged Members

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="UniqueFatherManagement"/> class.
        /// </summary>
        /// <param name="collection">The collection.</param>
        /// <param name="children">The children.</param>
        /// <exception cref="ArgumentNullException">children</exception>
        public UniqueFatherManagement(Collection collection, IEnumerable<Child> children)
        {
            // The collection is not checked for null, yet collectionCount reads it later.
            if (children == null) throw new ArgumentNullException(lx.com(24146));
            // Fathers are grouped by equality rather than by reference, so equal father instances
            // share one count.
            this.refsFather = new Dictionary<Father, int>(new FatherEqualityComparer());
            // Ids are compared ordinally, so ids that differ only by case are counted apart.
            this.refsFatherId = new Dictionary<string, int>(StringComparer.Ordinal);
            this.collection = collection;
            // A value of -1 marks the count as unknown until it is first read.
            this.cachedCount = -1;
            // Every initial child is counted as an addition.
            this.SetFathers(children.ToArray());
        }

        /// <summary>
        /// Gets the collection count.
        /// </summary>
        private int collectionCount
        {
            get
            {
                // The cache is refreshed after every update, so it follows the collection's size
                // as of the last notification.
                if (this.cachedCount == -1)
                    this.cachedCount = this.collection.Count;
                return this.cachedCount;
            }
        }

        /// <summary>
        /// True if the content of the collection has the same father. Its change is raised under
        /// the one name lx.com(24133), which the collections listen for.
        /// </summary>
        /// <value>
        ///     <c>true</c> if  the content of the collection has the same father, otherwise <c>false</c>.
        /// </value>
        public bool isUniqueFather
        {
            // Example with 4 elements: if refsFather is {A:4}, this is true; if it is {A:3} and
            // refsFatherId is {"x":1}, this is false. Children that have neither a father nor an
            // id are not counted, so {A:3} with 4 elements is false.
            get
            {
                // No reference at all
                if (this.refsFather.Count == 0 && this.refsFatherId.Count == 0) return true;
                // Search if a unique Father count is equal to collection count
                if (this.refsFatherId.Count == 0 && this.refsFather.Count == 1 && this.refsFather.First().Value == this.collectionCount) return true;
                // Search if a unique fatherId count is equal to collection count
                if (this.refsFather.Count == 0 && this.refsFatherId.Count == 1) return this.refsFatherId.First().Value == this.collectionCount;
                // Any mix of a father and an id, or more than one distinct entry, means the
                // fathers are not unique.
                return false;
            }
        }
        #region Public Method

        /// <summary>
        /// Resets the reference counts with the given children.
        /// </summary>
        /// <param name="children">Children of the collection.</param>
        public void SetReset(IList<Child> children)
        {
            // Store old state
            bool oldState = isUniqueFather;
            // Reset refs prop
            this.refsFather.Clear();
            // The event fires only when the uniqueness flips, and the old value must be read
            // before the counts are cleared.
            this.refsFatherId.Clear();
            // Update refcount
            UpRef(children.ToArray());
            // Update collection count
            this.cachedCount = this.collection.Count;
            // Raise event
            if (oldState != isUniqueFather)
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(lx.com(24133)));
        }

        /// <summary>
        /// Notify children was added to the collection.
        /// </summary>
        /// <param name="children">The children.</param>
        public void SetFathers(params Child[] children)
        {
            // Store old state
            bool oldState = isUniqueFather;
            // Update refcount
            UpRef(children);
            // Update collection count
            this.cachedCount = this.collection.Count;
            // Raise event
            if (oldState != isUniqueFather)
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(lx.com(24133)));
        }

        /// <summary>
        /// Notify children was removed from the collection.
        /// </summary>
        /// <param name="children">The children.</param>
        public void RemoveFathers(params Child[] children)
        {
            // Store old state
            bool oldState = isUniqueFather;
            // Update refcount
            DownRef(children);
            // Update collection count
            this.cachedCount = this.collection.Count;
            // Raise event
            if (oldState != isUniqueFather)
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(lx.com(24133)));
        }

        /// <summary>
        /// Notify children were replaced on the collection.
        /// </summary>
        /// <param name="oldChildren">The former children that were replaced.</param>
        /// <param name="newChildren">The children that overrided the former.</param>
        public void ReplaceFather(Child[] oldChildren, Child[] newChildren)
        {
            // Store old state
            bool oldState = isUniqueFather;
            // The old children are removed before the new ones are added, so a child replaced by
            // an equal father keeps the same count.
            DownRef(oldChildren);
            UpRef(newChildren);
            // Update collection count
            this.cachedCount = this.collection.Count;
            // Raise event
            if (oldState != isUniqueFather)
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(lx.com(24133)));
        }

        /// <summary>
        /// Update the Father of the given child. Raises PropertyChanged when the uniqueness changes.
        /// </summary>
        /// <param name="child">The child.</param>
        /// <param name="father">The old father.</param>
        /// <param name="fatherId">The old fatherId.</param>
        public void UpdateFather(Child child, Father father, string fatherId)
        {
            // Store old state
            bool oldState = isUniqueFather;
            // Update Refcount
            DownRef(father, fatherId);
            // The child already carries its new father, so counting it adds the new entry.
            UpRef(new Child[] { child });
            // Update collection count
            this.cachedCount = this.collection.Count;
            // Raise event
            if (oldState != isUniqueFather)
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(lx.com(24133)));
        }
        #endregion

        #region Helper

        /// <summary>
        /// Updates reference count.
        /// </summary>
        /// <param name="children">Children that changed.</param>
        private void UpRef(params Child[] children)
        {
            // Update reference count of Fathers
            foreach (var child in children)
            {
                // A father takes precedence over an id. A child with neither is ignored, which is
                // why collectionCount can exceed the summed counts.
                if (child.Father != null)
                {
                    if (refsFather.ContainsKey(child.Father))
                        refsFather[child.Father]++;
                    else
                        refsFather.Add(child.Father, 1);
                }
                else if (child.FatherId.Length > 0)
                {
                    if (refsFatherId.ContainsKey(child.FatherId))
                        refsFatherId[child.FatherId]++;
                    else
                        refsFatherId.Add(child.FatherId, 1);
                }
            }
        }

        /// <summary>
        /// Decrements the reference count of a father, or of its identifier when the father is not counted.
        /// </summary>
        /// <param name="father">The father.</param>
        /// <param name="fatherId">The father identifier.</param>
        private void DownRef(Father father, string fatherId)
        {
            // A father that is not in the dictionary falls back to its id, which matches how UpRef
            // counted a child that had no father.
            if (father != null && refsFather.ContainsKey(father))
            {
                refsFather[father]--;
                // An entry is removed when it reaches zero, so the Count checks in isUniqueFather
                // see only live entries.
                if (refsFather[father] == 0)
                    refsFather.Remove(father);
            }
            else if (fatherId.Length > 0)
            {
                // This assumes the id was counted before. If it is absent, the indexer throws
                // KeyNotFoundException.
                refsFatherId[fatherId]--;
                if (refsFatherId[fatherId] == 0)
                    refsFatherId.Remove(fatherId);
            }
        }

        /// <summary>
        /// Updates reference count.
        /// </summary>
        /// <param name="children">Children that changed.</param>
        private void DownRef(params Child[] children)
        {
            // Update reference count of Fathers
            foreach (var child in children)
            {
                // Removal uses the child's current father, so it must happen before the child's
                // father changes. Otherwise the wrong entry is decremented.
                this.DownRef(child.Father, child.FatherId);
            }
        }
        #endregion

        #region Comparer
        /// <summary>
        /// Compares fathers for the reference count.
        /// </summary>
        private class FatherEqualityComparer : EqualityComparer<Father>
        {
            /// <summary>
            /// When overridden in a derived class, determines whether two objects of type <see cref="T" /> are equal.
            /// </summary>
            /// <param name="x">The first object to compare.</param>
            /// <param name="y">The second object to compare.</param>
            /// <returns>
            /// true if the specified objects are equal; otherwise, false.
            /// </returns>
            public override bool Equals(Father x, Father y)
            {
                if (ReferenceEquals(x, y)) return true;
                if (x == null) return false;
                if (y == null) return false;
                return x.Equals(y);
            }

            /// <summary>
            /// Get the hascode of a object
            /// </summary>
            /// <param name="x">The father.</param>
            /// <returns>
            /// A hash code for the specified object.
            /// </returns>
            public override int GetHashCode(Father x)
            {
                // The hash uses only the Identifier, so fathers that Equals treats as equal must
                // have equal identifiers.
                return x?.Identifier.GetHashCode() ?? 0;
            }
        }
        #endregion
    }
}
