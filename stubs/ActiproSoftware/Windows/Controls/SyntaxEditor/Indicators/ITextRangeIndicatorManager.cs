// Plain stand-in for the editor library's UI part (indicators), written from 002's calls.
using System;
using System.Collections.Generic;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Tagging;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Indicators
{
    /// <summary>The indicators of one tagger and tag type, any number of them.</summary>
    public interface ITextRangeIndicatorManager<TTagger, TTag>
        where TTagger : class, ICollectionTagger<TTag>
        where TTag : IIndicatorTag, new()
    {
        int Count { get; }

        TagVersionRange<TTag> this[TTag tag] { get; }

        TagVersionRange<TTag> Add(TextSnapshotRange snapshotRange);

        TagVersionRange<TTag> Add(TextSnapshotRange snapshotRange, TTag tag);

        void Clear();

        TagVersionRange<TTag> FindNext(TextSnapshotOffset snapshotOffset, ITagSearchOptions<TTag> options);

        IEnumerable<TagVersionRange<TTag>> GetInstances();

        IEnumerable<TagVersionRange<TTag>> GetInstances(TextSnapshotRange snapshotRange);

        bool Remove(TTag tag);

        int RemoveAll(Predicate<TagVersionRange<TTag>> match);

        TagVersionRange<TTag> Toggle(TextSnapshotRange snapshotRange);

        TagVersionRange<TTag> Toggle(TextSnapshotRange snapshotRange, TTag tag);
    }

    /// <summary>The indicator of one tagger and tag type, at most one at a time.</summary>
    public interface ISingleTextRangeIndicatorManager<TTagger, TTag>
        where TTagger : class, ICollectionTagger<TTag>
        where TTag : IIndicatorTag, new()
    {
        TagVersionRange<TTag> this[TTag tag] { get; }

        void Clear();

        /// <summary>The indicator, or null.</summary>
        TagVersionRange<TTag> GetInstance();

        /// <summary>Replaces the indicator by a new one over <paramref name="snapshotRange"/>.</summary>
        TagVersionRange<TTag> SetInstance(TextSnapshotRange snapshotRange);

        TagVersionRange<TTag> SetInstance(TextSnapshotRange snapshotRange, TTag tag);
    }
}
