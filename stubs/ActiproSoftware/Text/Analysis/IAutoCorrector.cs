// Plain stand-in for the editor library's UI part (structure matching, auto-correction), written from 002's calls.
namespace ActiproSoftware.Text.Analysis
{
    /// <summary>Language service that corrects text as it is typed or formatted.</summary>
    public interface IAutoCorrector
    {
        void AutoCorrect(TextSnapshotRange snapshotRange);
    }

    /// <summary>Language service that closes the delimiters the user opens.</summary>
    public interface IDelimiterAutoCompleter
    {
    }
}
