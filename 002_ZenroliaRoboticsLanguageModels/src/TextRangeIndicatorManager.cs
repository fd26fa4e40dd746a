/*
 * Exposes one tagger and tag type pair of an indicator manager as a typed collection. Every member
 * forwards to the wrapped IIndicatorManager with TTagger and TTag as type arguments, so callers
 * never repeat them. Unlike the single-range manager, any number of indicators may coexist.
 * Overloads without a tag create one through the new() constraint.
 */
using System;
using System.Collections.Generic;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Tagging;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Indicators;

namespace Zenrolia.Robotics.Language.Models
{
    /// <summary>
    /// Represents a manager that maintains a collection of indicators.
    /// </summary>
    /// <typeparam name="TTagger">The type of the tagger</typeparam>
    /// <typeparam name="TTag">The type of the tag</typeparam>
    internal abstract class TextRangeIndicatorManager<TTagger, TTag> : ITextRangeIndicatorManager<TTagger, TTag>
        where TTagger : class, ICollectionTagger<TTag>
        where TTag : IIndicatorTag, new()
    {
        /// <summary>
        /// Shared by every member; all indicator state lives in this manager, none in the wrapper.
        /// </summary>
        internal IIndicatorManager Manager { get; }

        protected TextRangeIndicatorManager(IIndicatorManager indicatorManager)
        {
            // Makes a null manager fail at construction, not at the first forwarded call.
            if (indicatorManager == null)
            {
                throw new ArgumentNullException(nameof(indicatorManager));
            }

            Manager = indicatorManager;
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        public TagVersionRange<TTag> Add(TextSnapshotRange snapshotRange)
        {
            // Each call builds a distinct tag, so the tag in the returned range is the handle to
            // pass later to Remove or the indexer.
            return Manager.Add<TTagger, TTag>(snapshotRange, new TTag());
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        public TagVersionRange<TTag> Add(TextSnapshotRange snapshotRange, TTag tag)
        {
            return Manager.Add<TTagger, TTag>(snapshotRange, tag);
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
        public TagVersionRange<TTag> FindNext(TextSnapshotOffset snapshotOffset, ITagSearchOptions<TTag> options)
        {
            return Manager.FindNext<TTagger, TTag>(snapshotOffset, options);
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        public IEnumerable<TagVersionRange<TTag>> GetInstances()
        {
            return Manager.GetInstances<TTagger, TTag>();
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        public IEnumerable<TagVersionRange<TTag>> GetInstances(TextSnapshotRange snapshotRange)
        {
            // Limits the result to the given range; the parameterless overload returns every
            // indicator of this pair.
            return Manager.GetInstances<TTagger, TTag>(snapshotRange);
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        public bool Remove(TTag tag)
        {
            // The tag is the lookup key, so it must be one the manager holds, such as the tag from
            // an Add result.
            return Manager.Remove<TTagger, TTag>(tag);
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        public int RemoveAll(Predicate<TagVersionRange<TTag>> match)
        {
            // Removes every indicator of this pair whose range satisfies the predicate, returning
            // the number the manager reports.
            return Manager.RemoveAll<TTagger, TTag>(match);
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        public TagVersionRange<TTag> Toggle(TextSnapshotRange snapshotRange)
        {
            // Same fresh-tag rule as the Add overload without a tag.
            return Manager.Toggle<TTagger, TTag>(snapshotRange, new TTag());
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        public TagVersionRange<TTag> Toggle(TextSnapshotRange snapshotRange, TTag tag)
        {
            return Manager.Toggle<TTagger, TTag>(snapshotRange, tag);
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        public int Count => Manager.GetCount<TTagger, TTag>();

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        public TagVersionRange<TTag> this[TTag tag] => Manager.GetInstance<TTagger, TTag>(tag);
    }
}
