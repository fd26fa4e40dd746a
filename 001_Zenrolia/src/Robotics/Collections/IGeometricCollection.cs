using System.Windows;
using Zenrolia.Robotics.Language;
using System.Collections.Generic;
using Zenrolia.Robotics.Language.Values;

namespace Zenrolia.Robotics.Collections
{
    /// <summary>
    /// Interface for a geometric collection.
    /// </summary>
    public interface IGeometricCollection
    {
        /// <summary>
        /// True when every element shares the same father.
        /// </summary>
        bool IsUniqueFather { get; }
        Father Father { get; }

        /// <summary>
        /// Reparents the given children under father.
        /// </summary>
        void SetFather(Father father, IList<Child> children);
    }
}
