/*
 * Supplies the path rules of the local disk by forwarding to System.IO.Path. The one case flag is
 * computed once per process, so every instance behaves the same and the comparer and comparison
 * always agree.
 */
using System;

namespace Zenrolia.IO.Path
{
    /// <summary>
    /// Path rules of the local disk, over System.IO.Path. Paths compare without case where the
    /// platform separator is '\' (Windows) and with case elsewhere.
    /// </summary>
    [Serializable]
    public sealed class LocalPathFormatter : IPathFormatter
    {
        /// <summary>
        /// On Windows the separator is '\\', so the flag is true and "C:\\A" equals "c:\\a"; on
        /// Linux it is '/', so case counts.
        /// </summary>
        private static readonly bool s_ignoreCase = System.IO.Path.DirectorySeparatorChar == '\\';

        /// <summary>
        /// Meant for keyed collections; it comes from the same flag as comparison, so a dictionary
        /// lookup and a string comparison agree.
        /// </summary>
        public StringComparer comparer { get { return s_ignoreCase ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal; } }

        public StringComparison comparison { get { return s_ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal; } }

        public char directorySeparatorChar { get { return System.IO.Path.DirectorySeparatorChar; } }

        public char altDirectorySeparatorChar { get { return System.IO.Path.AltDirectorySeparatorChar; } }

        public string combine(string x_path1, string x_path2)
        {
            // When x_path2 is rooted, Path.Combine returns it alone; combine("usr", "/etc") gives
            // "/etc" on Linux.
            return System.IO.Path.Combine(x_path1, x_path2);
        }

        public string getPathRoot(string x_path)
        {
            return System.IO.Path.GetPathRoot(x_path);
        }

        public string getFileName(string x_path)
        {
            return System.IO.Path.GetFileName(x_path);
        }

        public string getDirectoryName(string x_path)
        {
            return System.IO.Path.GetDirectoryName(x_path);
        }

        public string getExtension(string x_path)
        {
            return System.IO.Path.GetExtension(x_path);
        }

        public string getFileNameWithoutExtension(string x_path)
        {
            return System.IO.Path.GetFileNameWithoutExtension(x_path);
        }

        /// <summary>
        /// The directory that holds x_path, or null for a root.
        /// </summary>
        public string getParent(string x_path)
        {
            // Trailing separators are trimmed first: without this, GetDirectoryName("C:\\a\\b\\")
            // returns "C:\\a\\b", and with it the result is "C:\\a".
            string path = x_path.TrimEnd(directorySeparatorChar, altDirectorySeparatorChar);
            // A path made only of separators, such as "/", trims to empty and gives null.
            return path.Length == 0 ? null : System.IO.Path.GetDirectoryName(path);
        }

        public bool isPathRooted(string x_path)
        {
            return System.IO.Path.IsPathRooted(x_path);
        }

        public string getFullPath(string x_path)
        {
            return System.IO.Path.GetFullPath(x_path);
        }

        public char[] GetInvalidFileNameChars()
        {
            return System.IO.Path.GetInvalidFileNameChars();
        }

        public char[] GetInvalidPathChars()
        {
            return System.IO.Path.GetInvalidPathChars();
        }
    }
}
