using System;
using System.Collections.Generic;
using System.Linq;

namespace Zenrolia.Robotics.Language.Types
{
    /// <summary>
    /// Represents the types known to an application or a data context, keyed by type name.
    /// </summary>
    [Serializable]
    public class TypeCollection : Zenrolia.Collections.ObservableKeyedCollection<string, RoboticsType>
    {
        /// <summary>
        /// Initializes a new empty instance of the <see cref="TypeCollection"/> class.
        /// </summary>
        public TypeCollection()
            : base(StringComparer.Ordinal)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TypeCollection"/> class holding the specified types.
        /// </summary>
        /// <param name="types">The types; two types with the same name are rejected.</param>
        /// <exception cref="ArgumentNullException"><paramref name="types"/> is null.</exception>
        public TypeCollection(IEnumerable<RoboticsType> types)
            : base(StringComparer.Ordinal, (types ?? throw new ArgumentNullException(nameof(types))).ToList())
        {
        }

        /// <summary>
        /// Called with each type before it enters; a handler that throws refuses the type.
        /// </summary>
        [field: NonSerialized]
        internal event Action<RoboticsType> adding;

        /// <inheritdoc/>
        protected override void InsertItem(int index, RoboticsType item)
        {
            adding?.Invoke(item);
            base.InsertItem(index, item);
        }

        /// <inheritdoc/>
        protected override void SetItem(int index, RoboticsType item)
        {
            adding?.Invoke(item);
            base.SetItem(index, item);
        }

        /// <inheritdoc/>
        protected override string GetKeyForItem(RoboticsType type) { return type.Name; }
    }
}
