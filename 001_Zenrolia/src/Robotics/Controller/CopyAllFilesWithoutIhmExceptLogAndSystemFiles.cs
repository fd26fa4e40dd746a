using System;
using System.IO;
using System.Text.RegularExpressions;
using Zenrolia.IO;

namespace Zenrolia.Robotics.Controller
{
    /// <summary>
    /// Copy filter that also skips logs, dumps and version files.
    /// </summary>
    public sealed class CopyAllFilesWithoutIhmExceptLogAndSystemFiles : CopyAllFileWithoutIHM
    {
        #region Methods

        /// <summary>
        /// Ignore path which are not copied
        /// </summary>
        /// <param name="fullPath">full path</param>
        /// <returns>True if we ignore</returns>
        public override bool IgnorePath(string fullPath)
        {
            // Suffixes and substrings are matched on the full path, but the file name check uses
            // only the name part.
            string file = Path.GetFullPath(fullPath);
            string filename = Path.GetFileName(fullPath);

            return file.EndsWith(".0", StringComparison.OrdinalIgnoreCase)
                || file.EndsWith("-heap", StringComparison.OrdinalIgnoreCase)
                || file.EndsWith(".alarm", StringComparison.OrdinalIgnoreCase)
                || file.EndsWith(".asymptote", StringComparison.OrdinalIgnoreCase)
                || file.EndsWith(".err", StringComparison.OrdinalIgnoreCase)
                || file.EndsWith(".output", StringComparison.OrdinalIgnoreCase)
                || file.EndsWith(".VALSysTrace", StringComparison.OrdinalIgnoreCase)
                || file.EndsWith("<unknown suffix>", StringComparison.OrdinalIgnoreCase)
                || filename.Equals("tools_errors_dir.dat", StringComparison.OrdinalIgnoreCase)
                || file.IndexOf(@"system\config\version", StringComparison.OrdinalIgnoreCase) >= 0
                || file.IndexOf(@"system\ihm", StringComparison.OrdinalIgnoreCase) >= 0

                || Regex.IsMatch(file, @"system\\custom\\.+\\versions\\.+", RegexOptions.IgnoreCase);
        }
        #endregion
    }
}
