// Plain stand-in for the editor library's UI part (tagging), written from 002's calls.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ActiproSoftware.Text.Tagging.Implementation
{
    /// <summary>
    /// A tagger whose indicator tags are kept in a collection; each tagged range follows the text as it changes.
    /// </summary>
    public abstract class IndicatorClassificationTaggerBase<T> : TaggerBase<T>, ICollectionTagger<T> where T : IIndicatorTag
    {
        private readonly List<TagVersionRange<T>> m_tagRanges = new List<TagVersionRange<T>>();

        protected IndicatorClassificationTaggerBase(string key, IEnumerable<Utility.Ordering> orderings, ICodeDocument document, bool isLanguageTagger)
            : base(key, orderings, document, isLanguageTagger)
        {
        }

        /// <inheritdoc />
        public int Count => m_tagRanges.Count;

        /// <inheritdoc />
        public TagVersionRange<T> Add(TextSnapshotRange snapshotRange, T tag)
        {
            var tagRange = new TagVersionRange<T>(snapshotRange.Snapshot.Version.CreateRange(snapshotRange.TextRange, TextRangeTrackingModes.Default), tag);
            m_tagRanges.Add(tagRange);
            OnTagsChanged(new TagsChangedEventArgs(snapshotRange));
            return tagRange;
        }

        /// <inheritdoc />
        public bool Remove(TagVersionRange<T> tagRange)
        {
            if (!m_tagRanges.Remove(tagRange))
            {
                return false;
            }

            OnTagsChanged(new TagsChangedEventArgs(tagRange.VersionRange.Translate(Document.CurrentSnapshot)));
            return true;
        }

        /// <inheritdoc />
        public void Clear()
        {
            if (m_tagRanges.Count == 0)
            {
                return;
            }

            m_tagRanges.Clear();
            OnTagsChanged(new TagsChangedEventArgs(Document.CurrentSnapshot.SnapshotRange));
        }

        /// <inheritdoc />
        public override IEnumerable<TagSnapshotRange<T>> GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object parameter)
        {
            foreach (var tagRange in m_tagRanges.ToList())
            {
                foreach (var snapshotRange in snapshotRanges)
                {
                    var range = tagRange.VersionRange.Translate(snapshotRange.Snapshot);
                    if (!range.IsDeleted && range.StartOffset <= snapshotRange.EndOffset && range.EndOffset >= snapshotRange.StartOffset)
                    {
                        yield return new TagSnapshotRange<T>(range, tagRange.Tag);
                        break;
                    }
                }
            }
        }

        /// <summary>Enumerates a copy of the tagged ranges, so they may be removed while enumerating.</summary>
        public IEnumerator<TagVersionRange<T>> GetEnumerator() => m_tagRanges.ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
