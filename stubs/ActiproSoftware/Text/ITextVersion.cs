// Part of the working replacement of the editor library (text model), written from 002's calls.
namespace ActiproSoftware.Text
{
    /// <summary>A version of a document's text; offsets and ranges translate between versions of one document.</summary>
    public interface ITextVersion
    {
        ITextDocument Document { get; }
        int Number { get; }
        int Length { get; }

        /// <summary>The next version, or null while this one is the newest.</summary>
        ITextVersion Next { get; }

        int TranslateOffset(int offset, ITextVersion toVersion, TextOffsetTrackingMode trackingMode);
        TextRange TranslateRange(TextRange textRange, ITextVersion toVersion, TextRangeTrackingModes trackingModes);
        ITextVersionRange CreateRange(TextRange textRange, TextRangeTrackingModes trackingModes);
    }

    /// <summary>A range kept in one version that can be found again in any later (or earlier) snapshot.</summary>
    public interface ITextVersionRange
    {
        ITextVersion Version { get; }
        TextRange TextRange { get; }
        TextRangeTrackingModes TrackingModes { get; }
        TextSnapshotRange Translate(ITextSnapshot toSnapshot);
        ITextVersionRange TranslateTo(ITextVersion toVersion);
    }
}
