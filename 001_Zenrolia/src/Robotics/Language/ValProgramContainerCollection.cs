/*
 * Keeps an application's program containers and offers a flat, read-only view of every program in
 * them. Adding, replacing, removing and clearing update each container's weak Containers link,
 * which makes its Application resolve. The collection itself can be tied to one application only.
 * ValReadOnlyProgramCollection holds no copy and walks the containers in order on every use, so it
 * reflects their current contents.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using ReactiveUI;

namespace Zenrolia.Robotics.Language
{
    public class ValReadOnlyProgramCollection : IEnumerable<VALProgram>
    {
        private readonly ValProgramContainerCollection m_containerCollection;

        public ValReadOnlyProgramCollection(ValProgramContainerCollection containerCollection)
        {
            m_containerCollection = containerCollection ?? throw new ArgumentNullException(nameof(containerCollection));
        }

        /// <summary>
        /// Uses case-sensitive string equality. When names repeat across files, the first match in
        /// container order wins, and it returns null when no program matches.
        /// </summary>
        public VALProgram this[string name]
            => this.FirstOrDefault(x => Equals(name, x.Name));

        public bool Contains(string name)
            => this.Any(x => Equals(name, x.Name));

        public IEnumerator<VALProgram> GetEnumerator()
        {
            // Evaluated lazily, so each indexer or Contains call scans all containers from the
            // start.
            foreach (var program in m_containerCollection.SelectMany(x => x.Programs))
                yield return program;
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ValProgramContainerCollection : ObservableCollection<VALProgramContainer>
    {
        private WeakReference m_refApplication;

        /// <summary>
        /// Returns the <see cref="VALApplication"/> instance that is associated with the collection.
        /// If no associated <see cref="VALApplication"/>, returns null (Nothing in Visual Basic).
        /// </summary>
        public VALApplication Application
        {
            get => m_refApplication?.Target as VALApplication;
            internal set
            {
                // Tests the WeakReference itself, not its target. Once any value has been
                // assigned, even null, a later non-null assignment throws.
                if (null != m_refApplication && null != value)
                    throw new NotSupportedException($"Program container collection is already tied to a {nameof(VALApplication)}.");

                m_refApplication = new WeakReference(value);
            }
        }

        public ValReadOnlyProgramCollection Programs { get; private set; }

        /// <summary>
        /// The base list constructor fills Items without calling InsertItem, so both constructors
        /// link the containers here.
        /// </summary>
        public ValProgramContainerCollection() { initializeWeakRef(); }

        public ValProgramContainerCollection(IList<VALProgramContainer> programs) : base(programs) { initializeWeakRef(); }

        private void initializeWeakRef()
        {
            // A container that already belongs to another collection throws here.
            foreach (var container in Items)
                container.Containers = this;

            Programs = new ValReadOnlyProgramCollection(this);
        }

        protected override void InsertItem(int index, VALProgramContainer item)
        {
            // Linked before insertion, so a container that already belongs to another collection
            // throws and this list stays unchanged.
            item.Containers = this;
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            var item = this[index];
            base.RemoveItem(index);
            item.Containers = null;
        }

        protected override void SetItem(int index, VALProgramContainer item)
        {
            var replacedItem = this[index];
            // A different outgoing container is detached before the incoming one is attached.
            if (!ReferenceEquals(replacedItem, item))
            {
                replacedItem.Containers = null;
                item.Containers = this;
            }
            base.SetItem(index, item);
        }

        protected override void ClearItems()
        {
            // Containers are detached while they are still enumerable, since the base call empties
            // the list.
            foreach (var container in this)
                container.Containers = null;

            base.ClearItems();
        }
    }
}
