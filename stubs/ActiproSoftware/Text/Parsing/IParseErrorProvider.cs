// Part of the working replacement of the editor library (parser framework), written from 002's calls.
using System.Collections.Generic;

namespace ActiproSoftware.Text.Parsing
{
    /// <summary>Parse data that lists the errors found in a snapshot.</summary>
    public interface IParseErrorProvider
    {
        IEnumerable<IParseError> Errors { get; }

        /// <summary>The snapshot that was parsed (for detached text, a snapshot made of that text).</summary>
        ITextSnapshot Snapshot { get; }
    }
}
