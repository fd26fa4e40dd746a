// Plain stand-in for the editor library's UI part (structure matching, auto-correction), written from 002's calls.
using System.Collections.Generic;

namespace ActiproSoftware.Text.Analysis
{
    /// <summary>Language service that finds the delimiters or keywords matching the one at an offset.</summary>
    public interface IStructureMatcher
    {
        IStructureMatchResultSet Match(TextSnapshotOffset snapshotOffset, IStructureMatchOptions options);
    }

    /// <summary>Options of a structure match (the stand-in matcher takes none).</summary>
    public interface IStructureMatchOptions
    {
    }

    /// <summary>The ranges found by a structure match; empty when nothing matched.</summary>
    public interface IStructureMatchResultSet
    {
        IEnumerable<IStructureMatchResult> Results { get; }
    }

    /// <summary>One range found by a structure match.</summary>
    public interface IStructureMatchResult
    {
        TextSnapshotRange SnapshotRange { get; }
    }
}
