/*
 * Keeps at most one indicator for a tagger and tag type pair in an indicator manager. SetInstance
 * clears every existing indicator of that pair before adding the new one, and GetInstance returns
 * the first one or null. This holds as long as indicators of the pair are added only through
 * SetInstance. Every call forwards to the wrapped IIndicatorManager.
 */
using System;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Tagging;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Indicators;

namespace Zenrolia.Robotics.Language.Models
{
    /// <summary>
    /// Represents a manager that maintains a collection of indicators in which only one instance per tagger can exist within a specified text snapshot range.
    /// </summary>
    /// <typeparam name="TTagger">The type of the tagger</typeparam>
    /// <typeparam name="TTag">The type of the tag</typeparam>
    internal abstract class SingleTextRangeIndicatorManager<TTagger, TTag> : ISingleTextRangeIndicatorManager<TTagger, TTag>
        where TTagger : class, ICollectionTagger<TTag>
        where TTag : IIndicatorTag, new()
    {
        internal IIndicatorManager Manager { get; }

        protected SingleTextRangeIndicatorManager(IIndicatorManager indicatorManager)
        {
            // Makes a null manager fail at construction rather than at the first forwarded call.
            if (indicatorManager == null)
            {
                throw new ArgumentNullException(nameof(indicatorManager));
            }

            Manager = indicatorManager;
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        public void Clear()
        {
            Manager.Clear<TTagger, TTag>();
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        public TagVersionRange<TTag> GetInstance()
        {
            // Returns on the first element; an empty sequence falls through to null.
            foreach (var l_instance in Manager.GetInstances<TTagger, TTag>())
            {
                return l_instance;
            }
            return null;
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        public TagVersionRange<TTag> SetInstance(TextSnapshotRange snapshotRange)
        {
            // The new() constraint lets each call create a fresh default tag.
            return SetInstance(snapshotRange, new TTag());
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        public TagVersionRange<TTag> SetInstance(TextSnapshotRange snapshotRange, TTag tag)
        {
            // Example: SetInstance on range A and then on range B removes A first, so GetInstance
            // afterwards returns B.
            Clear();
            return Manager.Add<TTagger, TTag>(snapshotRange, tag);
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        public TagVersionRange<TTag> this[TTag tag] => Manager.GetInstance<TTagger, TTag>(tag);
    }
}
