// Plain stand-in for the editor library's UI part (tagging), written from 002's calls.
using System.Collections.Generic;

namespace ActiproSoftware.Text.Tagging
{
    /// <summary>A tagger whose tags are a collection of tagged ranges that follow the text as it changes.</summary>
    public interface ICollectionTagger<T> : ITagger<T>, IEnumerable<TagVersionRange<T>> where T : ITag
    {
        /// <summary>Gets the number of tagged ranges.</summary>
        int Count { get; }

        /// <summary>Adds a tagged range.</summary>
        TagVersionRange<T> Add(TextSnapshotRange snapshotRange, T tag);

        /// <summary>Removes a tagged range.</summary>
        bool Remove(TagVersionRange<T> tagRange);

        /// <summary>Removes every tagged range.</summary>
        void Clear();
    }
}
