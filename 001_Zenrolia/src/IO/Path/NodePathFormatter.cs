using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace Zenrolia.IO.Path
{
    /// <summary>
    ///   Object that should be passed to all path manipulation functions to introduce a standard path behavior.
    /// </summary>
    /// <example>
    /// The following example iterate on "C:\local\wrk\test\aa\bb.cs" tokens.
    /// <code language="c#" title="Get logical formatter example">
    /// <![CDATA[
    /// ICustomPathFormatter pf = NodePath.logicalFormatter;
    /// string path = "C:\\local\\wrk\\test\\aa\\bb.cs";
    /// 
    /// string token;
    /// while(!string.IsNullOrEmpty(path))
    /// {
    ///    token = pf.getFileName(path);
    ///    Tracer.report(RTraceLevel.Debug, "Token: " + token);
    /// 
    ///    path = pf.getParent(path);
    /// }
    /// ]]>
    /// </code>
    /// </example>
    /// <preliminary>yes</preliminary>
    /// <threadsafe>yes</threadsafe>
    /// <ingroup>Te4Core</ingroup>
    /// <seealso cref="NodePath.logicalFormatter"/>
    public sealed class NodePathFormatter : IPathFormatter
    {
        public const string NODE_SEPARATOR = "://";

        /// <summary>
        /// The node group captures the name before "://", at least one non-colon character at the
        /// very start; the path group takes the rest, possibly empty.
        /// </summary>
        private static Regex logicalRegex = new Regex(@"(?<node>^[^:]+):\/\/(?<path>.*)");

        /// <summary>
        /// Path operations after the node prefix is stripped are delegated to Unix-style rules, so
        /// node paths behave the same on every platform.
        /// </summary>
        static private readonly UnixPathFormatter nodePathFormatter = new UnixPathFormatter();

        /// <summary>Gets a StringComparer uses to compare "logical" paths.
        /// </summary>
        /// <value>The case insensitive <seealso cref="System.StringComparer"/>.</value>
        public StringComparer comparer => StringComparer.OrdinalIgnoreCase;

        /// <summary>Gets a StringComparison enum used to compare two strings in the same way of comparer.
        /// </summary>
        /// <value>The case insensitive <seealso cref="StringComparison"/>.</value>
        public StringComparison comparison => StringComparison.OrdinalIgnoreCase;

        /// <summary>Provides a platform-specific character used to separate directory levels in a path string that reflects a hierarchical file system organization.
        /// Note: The advised directory separator char.
        /// </summary>
        /// <value>An <seealso cref="System.Char"/> containing the platform-specific directory separator character.</value>
        public char directorySeparatorChar => nodePathFormatter.directorySeparatorChar;

        /// <summary>Provides a platform-specific alternate character used to separate directory levels in a path string that reflects a hierarchical file system organization.
        /// </summary>
        /// <value>An <seealso cref="System.Char"/> containing the platform-specific directory separator character.</value>
        public char altDirectorySeparatorChar => nodePathFormatter.altDirectorySeparatorChar;

        /// <summary>Combines two strings into a path.
        /// </summary>
        /// <param name="x_path1">The first <seealso cref="System.String">path</seealso> to combine.</param>
        /// <param name="x_path2">The second <seealso cref="System.String">path</seealso> to combine.</param>
        /// <returns>Returns the combined <seealso cref="System.String">path</seealso>.</returns>
        /// <remarks>If x_path2 is empty or null the combination will not broke the original path. If the x_path2 start with directorySeparatorChar or altDirectorySeparatorChar
        /// the resulting path will be a rooted path.
        /// </remarks>
        /// <example>
        /// <code language="c#" title="Combine example">
        /// <![CDATA[
        /// ICustomPathFormatter pathFormatter = NodePath.logicalFormatter;
        /// NodePath path = new NodePath("C:\\local\\wrk\\test\\aa");
        /// NodePath path1 = pathFormatter.combine(path.SearchPath, "bb.cs");
        /// Tracer.report(Tracer.RTraceLevel.Debug, "path1.SearchPath: " + path1.SearchPath);
        /// NodePath path2 = pathFormatter.combine(path.SearchPath, "..\\cc.cs");
        /// Tracer.report(Tracer.RTraceLevel.Debug, "path2.SearchPath: " + path2.SearchPath);
        /// ]]>
        /// </code>
        /// </example>
        /// <seealso cref="System.IO.Path"/>
        public string combine(string x_path1, string x_path2)
        {
            // Combination is purely textual and does not read the node prefix, so callers combine
            // the part after the prefix.
            return nodePathFormatter.combine(x_path1, x_path2);
        }

        /// <summary>Gets the root name of the specified path.
        /// </summary>
        /// <param name="x_path">The specified path string.</param>
        /// <returns>A <seealso cref="System.String"/> containing the root name of path, or null if x_path is null, or String.Empty if path does not contain root directory information.</returns>
        /// <seealso cref="System.IO.Path"/>
        public string getPathRoot(string x_path)
        {
            string result;
            if (x_path == null)
            {
                result = null;
            }
            else
            {
                var match = logicalRegex.Match(x_path);
                result = match.Success ? match.Groups["node"].Value + NodePathFormatter.NODE_SEPARATOR : string.Empty;
            }
            return result;
        }

        /// <summary>Returns the file name and extension of the specified path parameter string.
        /// </summary>
        /// <param name="x_path">The specified path string.</param>
        /// <returns>A <seealso cref="System.String"/> containing the file name and extension for the specified path parameter, or String.Empty if the last character of path is a directory or volume separator character.</returns>
        /// <seealso cref="System.IO.Path"/>
        public string getFileName(string x_path)
        {
            string path = x_path;
            // Unlike the other helpers, separators are normalized before matching; the text is not
            // checked for null first, so a null path throws.
            var match = logicalRegex.Match(x_path.Replace(altDirectorySeparatorChar, directorySeparatorChar));
            if (match.Success)
            {
                path = match.Groups["path"].Value;
            }
            return nodePathFormatter.getFileName(path);
        }

        /// <summary>Returns the directory name of the specified path string.
        /// </summary>
        /// <param name="x_path">The specified path string.</param>
        /// <returns>A <seealso cref="System.String"/> containing the directory name of the specified path.</returns>
        /// <seealso cref="System.IO.Path"/>
        public string getDirectoryName(string x_path)
        {
            // On a match the directory is rebuilt as node name plus ":" plus "//" plus the
            // directory of the part after the prefix.
            var match = logicalRegex.Match(x_path);
            string path;
            if (match.Success)
            {
                path = match.Groups["path"].Value;
                var node = match.Groups["node"].Value;
                var dir = nodePathFormatter.getDirectoryName(path);
                path = node + ":" + "//" + dir;
            }
            else
            {
                path = nodePathFormatter.getDirectoryName(x_path);
            }
            return path;
        }

        /// <summary>Returns the extension of the specified path string.
        /// </summary>
        /// <param name="x_path">The specified path string.</param>
        /// <returns>The extension (including the period ".") of the specified path string.
        /// If path does not have extension information, String.Empty is returned.
        /// </returns>
        /// <seealso cref="System.IO.Path"/>
        public string getExtension(string x_path)
        {
            string path = x_path;
            var match = logicalRegex.Match(x_path);
            if (match.Success)
            {
                path = match.Groups["path"].Value;
            }
            return nodePathFormatter.getExtension(path);
        }

        /// <summary>Returns the file name without extension of the specified path string.
        /// </summary>
        /// <param name="x_path">The specified path string.</param>
        /// <returns>A <seealso cref="System.String"/> containing the specified path parameter string without extension.
        /// If the last character of path is a directory or volume separator character, this method returns String.Empty.
        /// </returns>
        public string getFileNameWithoutExtension(string x_path)
        {
            string path = x_path;
            var match = logicalRegex.Match(x_path);
            if (match.Success)
            {
                path = match.Groups["path"].Value;
            }
            return nodePathFormatter.getFileNameWithoutExtension(path);
        }

        /// <summary>
        /// Returns the string for the parent that contain the specified <see cref="x_path"/> string
        /// </summary>
        /// <param name="x_path"></param>
        /// <returns>A <seealso cref="System.String"/> containing the parent path that contains the specified position in this path, or null if path refers to a <seealso cref="isPathRooted">rooted path</seealso>.
        /// </returns>
        /// <exception cref="System.ArgumentNullException"><see cref="x_path"/> is a null reference</exception>
        public string getParent(String x_path)
        {
            var match = logicalRegex.Match(x_path);
            string path;
            if (match.Success)
            {
                path = match.Groups["path"].Value;
                if (string.Empty.Equals(path))
                {
                    path = null;
                }
                else
                {
                    path = nodePathFormatter.getParent(path);
                    path = string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}", match.Groups["node"], NodePathFormatter.NODE_SEPARATOR, path);
                }
            }
            else
            {
                path = nodePathFormatter.getParent(x_path);
            }
            return path;
        }

        /// <summary>Indicates whether a path string contains a root.
        /// </summary>
        /// <param name="x_path">The path to test.</param>
        /// <returns>True if the path starts with a node name.</returns>
        public bool isPathRooted(string x_path)
        {
            // Rooted here means prefixed with a node name; absolute file system paths without
            // "://" are not rooted.
            var match = logicalRegex.Match(x_path);
            return match.Success;
        }

        /// <summary>Returns the path string without touch it.
        /// </summary>
        /// <param name="x_path">The specified path string.</param>
        /// <returns>A <seealso cref="System.String"/> containing x_path.</returns>
        public string getFullPath(string x_path)
        {
            // Identity on purpose for logical paths; NodePath.fullPath treats this as resolution
            // that cannot fail.
            return x_path;
        }


        /// <summary>Gets an array containing the characters that are not allowed in file names that are used by the  NodePathFormatter.
        /// </summary>
        /// <returns>An array containing the characters that are not allowed in file names that are used by the  NodePathFormatter.</returns>
        public char[] GetInvalidFileNameChars()
        {
            return nodePathFormatter.GetInvalidFileNameChars();
        }

        /// <summary>Gets an array containing the characters that are not allowed in path names that are used by the NodePathFormatter.
        /// </summary>
        /// <returns>An array containing the characters that are not allowed in path names.</returns>
        /// <seealso cref="System.IO.Path"/>
        /// <seealso cref="Path.GetInvalidPathChars"/>
        public char[] GetInvalidPathChars()
        {
            return nodePathFormatter.GetInvalidPathChars();
        }

        /// <summary>
        /// Indicates whether a path string contains another node.
        /// </summary>
        /// <param name="x_path">The path to test.</param>
        /// <param name="x_fatherNode">The father node name or null</param>
        /// <param name="x_relativePath">The relative path of the node in the father node.</param>
        /// <returns>True if the path starts with a node name, otherwise false.</returns>
        static public bool isNested(string x_path, out string x_fatherNode, out string x_relativePath)
        {
            // Both outputs are null when the path carries no node prefix.
            string fatherNode = null;
            x_relativePath = null;
            var match = logicalRegex.Match(x_path);
            if (match.Success)
            {
                fatherNode = match.Groups["node"].Value;
                x_relativePath = match.Groups["path"].Value;
            }
            x_fatherNode = fatherNode;
            return match.Success;
        }

        /// <summary>Indicates whether a path string is relative path (Starting with './').
        /// </summary>
        /// <param name="x_path">The path to test.</param>
        /// <returns>Always true if the string is not null and starts with "./".</returns>
        /// <exception cref="ArgumentNullException"><see cref="x_path"/> is a null reference.
        /// </exception>
        static public bool isRelative(string x_path)
        {
            if (x_path == null)
            {
                throw new ArgumentNullException("x_path");
            }

            return x_path.StartsWith("." + nodePathFormatter.directorySeparatorChar, StringComparison.Ordinal);
        }

        /// <summary>
        /// Replaces the alternate director separator chars with the directory separator char and
        /// removes the last directory separator char if it was present.
        /// </summary>
        /// <param name="x_path">Path to clean.</param>
        /// <returns>The new path.</returns>
        static public string cleanPath(string x_path)
        {
            if (x_path == null)
            {
                throw new ArgumentNullException("x_path");
            }

            // Alternate separators become the primary one before trimming, so trailing separators
            // of either kind are removed, e.g. "a\\b\\" becomes "a/b".
            string str = x_path.Replace(nodePathFormatter.altDirectorySeparatorChar, nodePathFormatter.directorySeparatorChar);
            return str.TrimEnd(nodePathFormatter.directorySeparatorChar);
        }
    }
}
