// Plain stand-in for the editor library's UI part (indicators), written from 002's calls.
using System;
using System.Collections.Generic;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Tagging;
using ActiproSoftware.Text.Tagging.Implementation;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Indicators
{
    /// <summary>
    /// The indicators (breakpoints, current statement...) of a document, each kept by the document's tagger of type
    /// <c>TTagger</c>.
    /// </summary>
    public interface IIndicatorManager
    {
        /// <summary>Gets the document's breakpoints.</summary>
        ITextRangeIndicatorManager<BreakpointIndicatorTagger, BreakpointIndicatorTag> Breakpoints { get; }

        /// <summary>Gets the document's current statement (at most one).</summary>
        ISingleTextRangeIndicatorManager<CurrentStatementIndicatorTagger, CurrentStatementIndicatorTag> CurrentStatement { get; }

        TagVersionRange<TTag> Add<TTagger, TTag>(TextSnapshotRange snapshotRange, TTag tag)
            where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag;

        void Clear<TTagger, TTag>()
            where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag;

        /// <summary>The first indicator after <paramref name="snapshotOffset"/>, or null.</summary>
        TagVersionRange<TTag> FindNext<TTagger, TTag>(TextSnapshotOffset snapshotOffset, ITagSearchOptions<TTag> options)
            where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag;

        int GetCount<TTagger, TTag>()
            where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag;

        /// <summary>The indicator of <paramref name="tag"/>, or null.</summary>
        TagVersionRange<TTag> GetInstance<TTagger, TTag>(TTag tag)
            where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag;

        IEnumerable<TagVersionRange<TTag>> GetInstances<TTagger, TTag>()
            where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag;

        /// <summary>The indicators that overlap <paramref name="snapshotRange"/>.</summary>
        IEnumerable<TagVersionRange<TTag>> GetInstances<TTagger, TTag>(TextSnapshotRange snapshotRange)
            where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag;

        bool Remove<TTagger, TTag>(TTag tag)
            where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag;

        int RemoveAll<TTagger, TTag>(Predicate<TagVersionRange<TTag>> match)
            where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag;

        /// <summary>Removes the indicators over <paramref name="snapshotRange"/> if there are any (and returns null), else adds one.</summary>
        TagVersionRange<TTag> Toggle<TTagger, TTag>(TextSnapshotRange snapshotRange, TTag tag)
            where TTagger : class, ICollectionTagger<TTag> where TTag : IIndicatorTag;
    }
}
