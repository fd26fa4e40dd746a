// Plain stand-in for the editor library's UI part (tagging), written from 002's calls.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ActiproSoftware.Text.Tagging
{
    /// <summary>Ranges of one snapshot, ordered by offset, with overlapping or touching ranges merged.</summary>
    public class NormalizedTextSnapshotRangeCollection : ReadOnlyCollection<TextSnapshotRange>
    {
        public NormalizedTextSnapshotRangeCollection(TextSnapshotRange snapshotRange)
            : this(new[] { snapshotRange })
        {
        }

        public NormalizedTextSnapshotRangeCollection(IEnumerable<TextSnapshotRange> snapshotRanges)
            : base(Normalize(snapshotRanges))
        {
        }

        private static IList<TextSnapshotRange> Normalize(IEnumerable<TextSnapshotRange> snapshotRanges)
        {
            var result = new List<TextSnapshotRange>();
            foreach (var range in snapshotRanges.Where(r => !r.IsDeleted).OrderBy(r => r.StartOffset))
            {
                var last = result.Count - 1;
                if (last >= 0 && range.StartOffset <= result[last].EndOffset)
                {
                    if (range.EndOffset > result[last].EndOffset)
                    {
                        result[last] = new TextSnapshotRange(range.Snapshot, result[last].StartOffset, range.EndOffset);
                    }
                }
                else
                {
                    result.Add(range);
                }
            }
            return result;
        }
    }
}
