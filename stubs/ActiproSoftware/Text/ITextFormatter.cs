// Part of the working replacement of the editor library (language object), written from 002's calls.
namespace ActiproSoftware.Text
{
    /// <summary>A language service that formats a range of a document's text.</summary>
    public interface ITextFormatter
    {
        void Format(TextSnapshotRange snapshotRange);
    }

    /// <summary>A language service that finds where words start and end.</summary>
    public interface IWordBreakFinder
    {
        /// <summary>The start of the word that holds (or ends at) <paramref name="offset"/>.</summary>
        int FindCurrentWordStart(ITextSnapshot snapshot, int offset);

        /// <summary>The end of the word that holds <paramref name="offset"/>.</summary>
        int FindCurrentWordEnd(ITextSnapshot snapshot, int offset);

        /// <summary>The start of the first word after <paramref name="offset"/> (the end of the text if none).</summary>
        int FindNextWordStart(ITextSnapshot snapshot, int offset);

        /// <summary>The start of the last word that starts before <paramref name="offset"/> (0 if none).</summary>
        int FindPreviousWordStart(ITextSnapshot snapshot, int offset);
    }

    /// <summary>A language service that comments and uncomments lines.</summary>
    public interface ILineCommenter
    {
        bool CanComment(TextSnapshotRange snapshotRange);
        bool CanUncomment(TextSnapshotRange snapshotRange);
        void Comment(TextSnapshotRange snapshotRange);
        void Uncomment(TextSnapshotRange snapshotRange);
    }
}
