// Plain stand-in for the editor library's UI part (tagging), written from 002's calls.
using System;
using System.Collections.Generic;
using System.Linq;
using ActiproSoftware.Text.Utility;

namespace ActiproSoftware.Text.Tagging.Implementation
{
    /// <summary>
    /// Base of the taggers of a document: holds the key, the orderings and the document, and raises
    /// <see cref="TagsChanged"/>.
    /// </summary>
    public abstract class TaggerBase<T> : ITagger<T>, IOrderable, IKeyedObject where T : ITag
    {
        /// <param name="key">The key of the tagger; orderings of other taggers name it.</param>
        /// <param name="orderings">Where the tagger goes among the others (may be null).</param>
        /// <param name="document">The document tagged.</param>
        /// <param name="isLanguageTagger">Whether the tagger serves the document's language (the stand-in does not use it).</param>
        protected TaggerBase(string key, IEnumerable<Ordering> orderings, ICodeDocument document, bool isLanguageTagger)
        {
            Key = key;
            Orderings = orderings?.ToArray() ?? new Ordering[0];
            Document = document;
        }

        public string Key { get; }

        public IEnumerable<Ordering> Orderings { get; }

        /// <summary>Gets the document tagged.</summary>
        public ICodeDocument Document { get; }

        /// <inheritdoc />
        public abstract IEnumerable<TagSnapshotRange<T>> GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object parameter);

        /// <inheritdoc />
        public event EventHandler<TagsChangedEventArgs> TagsChanged;

        protected virtual void OnTagsChanged(TagsChangedEventArgs e)
        {
            TagsChanged?.Invoke(this, e);
        }

        /// <summary>Closes the tagger when its document or view goes away.</summary>
        public void Close()
        {
            OnClosed();
        }

        protected virtual void OnClosed()
        {
        }
    }
}
