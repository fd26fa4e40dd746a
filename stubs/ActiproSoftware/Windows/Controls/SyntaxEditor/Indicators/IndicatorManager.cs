// Plain stand-in for the editor library's UI part (indicators), written from 002's calls.
using System;
using System.Collections.Generic;
using System.Linq;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Tagging;
using ActiproSoftware.Text.Tagging.Implementation;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Indicators
{
    /// <summary>
    /// The indicator manager of a document. The indicators of a tagger type live in the document's tagger of that type,
    /// kept in the document's properties under the tagger's type (made on first use, as the tagger providers do).
    /// </summary>
    public class IndicatorManager : IIndicatorManager
    {
        private readonly ICodeDocument m_document;

        public IndicatorManager(ICodeDocument document)
        {
            m_document = document;
            Breakpoints = new TypedIndicatorManager<BreakpointIndicatorTagger, BreakpointIndicatorTag>(this);
            CurrentStatement = new TypedIndicatorManager<CurrentStatementIndicatorTagger, CurrentStatementIndicatorTag>(this);
        }

        /// <inheritdoc />
        public ITextRangeIndicatorManager<BreakpointIndicatorTagger, BreakpointIndicatorTag> Breakpoints { get; }

        /// <inheritdoc />
        public ISingleTextRangeIndicatorManager<CurrentStatementIndicatorTagger, CurrentStatementIndicatorTag> CurrentStatement { get; }

        private TTagger GetTagger<TTagger>() where TTagger : class
        {
            return m_document.Properties.GetOrCreateSingleton(typeof(TTagger), () => (TTagger)Activator.CreateInstance(typeof(TTagger), m_document));
        }

        /// <inheritdoc />
        public TagVersionRange<TTag> Add<TTagger, TTag>(TextSnapshotRange snapshotRange, TTag tag)
            where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag
        {
            return GetTagger<TTagger>().Add(snapshotRange, tag);
        }

        /// <inheritdoc />
        public void Clear<TTagger, TTag>()
            where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag
        {
            GetTagger<TTagger>().Clear();
        }

        /// <inheritdoc />
        public TagVersionRange<TTag> FindNext<TTagger, TTag>(TextSnapshotOffset snapshotOffset, ITagSearchOptions<TTag> options)
            where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag
        {
            // This stub ignores the options argument, so no filter is applied and the search never
            // wraps past the end of the document. It returns only an indicator that starts
            // strictly after the offset and is not deleted. In the library, the search options can
            // filter tags and let the search wrap around to the start.
            return GetTagger<TTagger>()
                .Select(tagRange => new { TagRange = tagRange, Range = tagRange.VersionRange.Translate(snapshotOffset.Snapshot) })
                .Where(o => !o.Range.IsDeleted && o.Range.StartOffset > snapshotOffset.Offset)
                .OrderBy(o => o.Range.StartOffset)
                .Select(o => o.TagRange)
                .FirstOrDefault();
        }

        /// <inheritdoc />
        public int GetCount<TTagger, TTag>()
            where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag
        {
            return GetTagger<TTagger>().Count;
        }

        /// <inheritdoc />
        public TagVersionRange<TTag> GetInstance<TTagger, TTag>(TTag tag)
            where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag
        {
            return GetTagger<TTagger>().FirstOrDefault(tagRange => Equals(tagRange.Tag, tag));
        }

        /// <inheritdoc />
        public IEnumerable<TagVersionRange<TTag>> GetInstances<TTagger, TTag>()
            where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag
        {
            return GetTagger<TTagger>().ToList();
        }

        /// <inheritdoc />
        public IEnumerable<TagVersionRange<TTag>> GetInstances<TTagger, TTag>(TextSnapshotRange snapshotRange)
            where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag
        {
            return GetTagger<TTagger>().Where(tagRange => Overlaps(tagRange.VersionRange.Translate(snapshotRange.Snapshot), snapshotRange)).ToList();
        }

        /// <inheritdoc />
        public bool Remove<TTagger, TTag>(TTag tag)
            where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag
        {
            return RemoveAll<TTagger, TTag>(tagRange => Equals(tagRange.Tag, tag)) > 0;
        }

        /// <inheritdoc />
        public int RemoveAll<TTagger, TTag>(Predicate<TagVersionRange<TTag>> match)
            where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag
        {
            var tagger = GetTagger<TTagger>();
            return tagger.Where(tagRange => match(tagRange)).ToList().Count(tagger.Remove);
        }

        /// <inheritdoc />
        public TagVersionRange<TTag> Toggle<TTagger, TTag>(TextSnapshotRange snapshotRange, TTag tag)
            where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag
        {
            var existing = GetInstances<TTagger, TTag>(snapshotRange).ToList();
            if (existing.Count == 0)
            {
                return Add<TTagger, TTag>(snapshotRange, tag);
            }

            var tagger = GetTagger<TTagger>();
            existing.ForEach(tagRange => tagger.Remove(tagRange));
            return null;
        }

        /// <summary>Whether the ranges share text; a zero-length range overlaps the ranges it touches.</summary>
        private static bool Overlaps(TextSnapshotRange range, TextSnapshotRange other)
        {
            if (range.IsDeleted)
            {
                return false;
            }

            return range.IsZeroLength || other.IsZeroLength
                ? range.StartOffset <= other.EndOffset && other.StartOffset <= range.EndOffset
                : range.StartOffset < other.EndOffset && other.StartOffset < range.EndOffset;
        }

        /// <summary>The indicators of one tagger and tag type, as a typed view over the manager.</summary>
        private sealed class TypedIndicatorManager<TTagger, TTag> : ITextRangeIndicatorManager<TTagger, TTag>, ISingleTextRangeIndicatorManager<TTagger, TTag>
            where TTagger : class, ICollectionTagger<TTag>
            where TTag : IIndicatorTag, new()
        {
            private readonly IndicatorManager m_manager;

            public TypedIndicatorManager(IndicatorManager manager)
            {
                m_manager = manager;
            }

            public int Count => m_manager.GetCount<TTagger, TTag>();

            public TagVersionRange<TTag> this[TTag tag] => m_manager.GetInstance<TTagger, TTag>(tag);

            public TagVersionRange<TTag> Add(TextSnapshotRange snapshotRange) => Add(snapshotRange, new TTag());

            public TagVersionRange<TTag> Add(TextSnapshotRange snapshotRange, TTag tag) => m_manager.Add<TTagger, TTag>(snapshotRange, tag);

            public void Clear() => m_manager.Clear<TTagger, TTag>();

            public TagVersionRange<TTag> FindNext(TextSnapshotOffset snapshotOffset, ITagSearchOptions<TTag> options) => m_manager.FindNext<TTagger, TTag>(snapshotOffset, options);

            public IEnumerable<TagVersionRange<TTag>> GetInstances() => m_manager.GetInstances<TTagger, TTag>();

            public IEnumerable<TagVersionRange<TTag>> GetInstances(TextSnapshotRange snapshotRange) => m_manager.GetInstances<TTagger, TTag>(snapshotRange);

            public bool Remove(TTag tag) => m_manager.Remove<TTagger, TTag>(tag);

            public int RemoveAll(Predicate<TagVersionRange<TTag>> match) => m_manager.RemoveAll<TTagger, TTag>(match);

            public TagVersionRange<TTag> Toggle(TextSnapshotRange snapshotRange) => Toggle(snapshotRange, new TTag());

            public TagVersionRange<TTag> Toggle(TextSnapshotRange snapshotRange, TTag tag) => m_manager.Toggle<TTagger, TTag>(snapshotRange, tag);

            public TagVersionRange<TTag> GetInstance() => GetInstances().FirstOrDefault();

            public TagVersionRange<TTag> SetInstance(TextSnapshotRange snapshotRange) => SetInstance(snapshotRange, new TTag());

            public TagVersionRange<TTag> SetInstance(TextSnapshotRange snapshotRange, TTag tag)
            {
                Clear();
                return Add(snapshotRange, tag);
            }
        }
    }
}
