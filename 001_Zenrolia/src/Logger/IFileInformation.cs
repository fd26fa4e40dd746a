namespace Zenrolia.Logger
{
    /// <summary>
    /// Source location attached to a log entry.
    /// </summary>
    public interface IFileInformation
    {
        string filePath { get; }
        int lineNumber { get; }
        int columnNumber { get; }
    }
}
