// Plain stand-in for the editor library's UI part (structure matching, auto-correction), written from 002's calls.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ActiproSoftware.Text.Analysis.Implementation
{
    /// <summary>One range found by a structure match.</summary>
    public class StructureMatchResult : IStructureMatchResult
    {
        public StructureMatchResult(TextSnapshotRange snapshotRange)
        {
            SnapshotRange = snapshotRange;
        }

        /// <inheritdoc />
        public TextSnapshotRange SnapshotRange { get; }
    }

    /// <summary>The ranges found by a structure match, being collected.</summary>
    public class StructureMatchResultCollection : Collection<IStructureMatchResult>
    {
    }

    /// <summary>The ranges found by a structure match.</summary>
    public class StructureMatchResultSet : IStructureMatchResultSet
    {
        public StructureMatchResultSet(IEnumerable<IStructureMatchResult> results)
        {
            Results = new List<IStructureMatchResult>(results);
        }

        /// <inheritdoc />
        public IEnumerable<IStructureMatchResult> Results { get; }
    }
}
