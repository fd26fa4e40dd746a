// Plain stand-in for the editor library's UI part (tagging), written from 002's calls.
using System;
using System.Collections.Generic;

namespace ActiproSoftware.Text.Tagging
{
    /// <summary>Gives the tags of type <typeparamref name="T"/> over ranges of a snapshot.</summary>
    public interface ITagger<T> where T : ITag
    {
        /// <summary>Returns the tagged ranges that overlap the given ranges.</summary>
        IEnumerable<TagSnapshotRange<T>> GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object parameter);

        /// <summary>Raised when the tags over a range changed.</summary>
        event EventHandler<TagsChangedEventArgs> TagsChanged;
    }
}
