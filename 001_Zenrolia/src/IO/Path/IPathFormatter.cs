using System;

namespace Zenrolia.IO.Path
{
    /// <summary>
    /// Path rules for one storage kind, so comparisons use the comparer and comparison given here
    /// and not a fixed case rule.
    /// </summary>
    public interface IPathFormatter
    {
        StringComparer comparer { get; }
        StringComparison comparison { get; }
        /// <summary>
        /// Separators differ between local and FTP paths, so never hard-code one.
        /// </summary>
        char directorySeparatorChar { get; }
        char altDirectorySeparatorChar { get; }
        string combine(string x_path1, string x_path2);
        string getPathRoot(string x_path);
        string getFileName(string x_path);
        string getDirectoryName(string x_path);
        string getExtension(string x_path);
        string getFileNameWithoutExtension(string x_path);
        string getParent(string x_path);
        bool isPathRooted(string x_path);
        string getFullPath(string x_path);
        char[] GetInvalidFileNameChars();
        char[] GetInvalidPathChars();

    }
}
