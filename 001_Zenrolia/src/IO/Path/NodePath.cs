using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using INotifyPropertyChanged = System.ComponentModel.INotifyPropertyChanged;

namespace Zenrolia.IO.Path
{
    /// <summary>Provides a simplified operating system independent interface to perform most operations with file or directory paths.
    /// This class is a delegation wrapper for some functions of the System.IO.Path interface.
    /// </summary>
    /// <preliminary>yes</preliminary>
    /// <threadsafe>no</threadsafe>
    /// <ingroup>Common</ingroup>
    [DebuggerDisplay("LogicalFullPath = {logicalFullPath}")]
    [Serializable]
    // ReSharper disable once InconsistentNaming
    public class NodePath : INodePath, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared formatter serves every instance, so logical paths always use its separators
        /// whatever each node's own formatter uses.
        /// </summary>
        static private readonly NodePathFormatter m_logicalFormatter = new NodePathFormatter();

        /// <summary>Gets the current path formatter for "logical" path.
        /// </summary>
        /// <value>The current path formatter for "logical" path.
        /// </value>
        /// <example>
        /// <code language="c#" title="Get logical formatter example">
        /// <![CDATA[
        /// ICustomPathFormatter pathFormatter = NodePath.logicalFormatter;
        /// NodePath path = new NodePath("C:\\local\\wrk\\test\\aa\\bb.cs");
        /// string str;
        /// for(int i = 0 ; i < path.length ; i++)
        /// {
        ///    str += pathFormatter.getFileName(path[i]) + pathFormatter.directorySeparatorChar;
        /// }
        /// ]]>
        /// </code>
        /// </example>
        /// <seealso cref="NodePathFormatter"/>
        static public IPathFormatter logicalFormatter => m_logicalFormatter;

        /// <summary>Gets the logical root name of the NodePath class
        /// </summary>
        /// <returns>The logical root name of the NodePath class.
        /// </returns>
        public string logicalRootName => m_logicalRootName ?? (m_logicalRootName = string.IsNullOrEmpty(m_node.name) ? string.Empty : m_node.name + "://");

        /// <summary>Gets the node dependent path that can be used instead of the <seealso cref="fullPath"/> of the NodePath
        ///    because it will continue to work even if the "node" are moved, using the first token as a name.
        /// </summary>
        /// <returns>The node dependent path.</returns>
        public string logicalFullPath => m_logicalFullPath ?? (m_logicalFullPath = logicalRootName + m_path.Replace(m_logicalFormatter.altDirectorySeparatorChar, m_logicalFormatter.directorySeparatorChar));

        /// <summary>Gets the logical absolute directory information for the specified path string.
        /// </summary>
        /// <returns>The node dependent directory name for the specified logical path.</returns>
        public string logicalDirectoryName => m_logicalDirectoryName ?? (m_logicalDirectoryName = getLogicalDirectoryName());

        /// <summary>Gets the full path of this path, resolved from the node.
        /// </summary>
        /// <returns>The full path, or null if it cannot be resolved.</returns>
        public string fullPath
        {
            // The resolved path is cached only on success; a failed resolution returns null and is
            // retried on the next read.
            get
            {
                if (m_fullPath == null)
                {
                    // The node's full path is joined with the stored relative path before
                    // normalizing, so a moved node changes the result only while nothing is
                    // cached.
                    var path = m_node.pathFormatter.combine(m_node.fullPath, m_path);
                    try
                    {
                        m_fullPath = m_node.pathFormatter.getFullPath(path);
                    }
                    catch (Exception)
                    {
                        // Callers must handle null here, and Equals and the equality operators
                        // compare these possibly null values.
                        return null;
                    }
                }
                return m_fullPath;
            }
        }

        /// <summary>Returns the file name without extension of the specified path string.
        /// </summary>
        /// <returns>The specified path parameter string without extension. If the last character of path is a directory or volume separator character, this method returns String.Empty.</returns>
        public string fileNameWithoutExtension => m_fileNameWithoutExtension ?? (m_fileNameWithoutExtension = m_node.pathFormatter.getFileNameWithoutExtension(m_path));

        /// <summary>Returns the file name and extension of the specified path parameter string.
        /// </summary>
        /// <value>The System.String containing the file name and extension for the specified path parameter, or String.Empty if the last character of path is a directory or volume separator character.</value>
        public string fileName
        {
            get => m_fileName ?? (m_fileName = m_node.pathFormatter.getFileName(m_path));
            // Changing the name rebuilds the stored path and drops every cache derived from it,
            // then raises notifications for each dependent property.
            set
            {
                if (fileName != value)
                {
                    // The old value is captured before the cache is overwritten so the extended
                    // event can carry it.
                    var oldvalue = fileName;
                    m_fileName = value;
                    // The directory part is kept and only the last segment is replaced, e.g.
                    // "a/b/old.txt" with "new.cs" becomes "a/b/new.cs".
                    m_path = m_node.pathFormatter.combine(m_node.pathFormatter.getDirectoryName(m_path), m_fileName);
                    // The root name and logical directory caches stay valid because neither the
                    // node nor the directory changed.
                    m_fileNameWithoutExtension = null;
                    m_extension = null;
                    m_fullPath = null;
                    m_logicalFullPath = null;
                    onPropertyChanged(new PropertyChanged2EventArgs("fileName", oldvalue));
                    onPropertyChanged(new PropertyChangedEventArgs("fileNameWithoutExtension"));
                    onPropertyChanged(new PropertyChangedEventArgs("fullPath"));
                    onPropertyChanged(new PropertyChangedEventArgs("logicalFullPath"));
                    onPropertyChanged(new PropertyChangedEventArgs("logicalDirectoryName"));
                }
            }
        }

        /// <summary>Returns the extension of the specified path string.
        /// </summary>
        /// <returns>The extension (including the period ".") of the specified path string, or String.Empty if path is null or String.Empty. If path does not have extension information, String.Empty is returned.</returns>
        public string extension => m_extension ?? (m_extension = m_node.pathFormatter.getExtension(m_path));

        /// <summary>Returns directory information for the specified path.
        /// </summary>
        /// <returns>Directory information for path, or String.Empty if path denotes a root directory or is null. The node dependent fullpath neither is not returned.</returns>
        public string directoryName => m_node.pathFormatter.getDirectoryName(fullPath);

        /// <summary>Returns the node that this NodePath use.</summary>
        /// <value>The node this NodePath use.</value>
        public DependantNode node => m_node;

        /// <summary>Returns the node path resolver that this NodePath use.</summary>
        /// <value>he node path resolver this NodePath use.</value>
        public IPathResolver pathResolver => m_pathResolver;

        /// <summary>Returns false, this path is not read only.</summary>
        public bool isReadOnly => false;

        /// <summary>
        /// The node, resolver and path are never null once constructed; every constructor path
        /// guarantees this.
        /// </summary>
        private readonly DependantNode m_node;

        readonly private IPathResolver m_pathResolver;

        /// <summary>
        /// Held relative to the node and normalized to the node formatter's primary separator; it
        /// is not readonly because the fileName setter rewrites it.
        /// </summary>
        private string m_path;

        private string m_logicalRootName;

        private string m_logicalDirectoryName;

        private string m_logicalFullPath;

        private string m_fileName;

        private string m_fileNameWithoutExtension;

        private string m_extension;

        private string m_fullPath;

        public NodePath(IPathResolver x_pathResolver, DependantNode x_node, string x_path)
        {
            if (x_pathResolver == null)
            {
                throw new ArgumentNullException("x_pathResolver");
            }
            if (x_node == null)
            {
                throw new ArgumentNullException("x_node");
            }
            if (x_path == null)
            {
                throw new ArgumentNullException("x_path");
            }

            m_pathResolver = x_pathResolver;
            m_node = x_node;
            // Alternate separators are normalized at entry so later string comparisons and splits
            // see one separator kind.
            m_path = x_path.Replace(x_node.pathFormatter.altDirectorySeparatorChar, x_node.pathFormatter.directorySeparatorChar);
        }
        public NodePath(INodePath x_path)
        {
            if (x_path == null)
            {
                throw new ArgumentNullException("x_path");
            }

            m_pathResolver = x_path.pathResolver;
            m_node = x_path.node;
            m_path = x_path.logicalFullPath.Remove(0, x_path.logicalRootName.Length);
        }

        private string getLogicalDirectoryName()
        {
            var sb = new System.Text.StringBuilder(logicalRootName);
            if(!string.IsNullOrEmpty(m_path))
            {
                sb.Append(m_node.pathFormatter.getDirectoryName(m_path).Replace(m_logicalFormatter.altDirectorySeparatorChar, m_logicalFormatter.directorySeparatorChar));
            }
            return sb.ToString();
        }

        /// <summary>Returns the path that is relative to the node of x_nodePath.
        /// </summary>
        /// <param name="x_nodePath">The node path that will be the root of the floder</param>
        /// <param name="x_relativePath">When this method returns, contains the relative path. This parameter is passed uninitialized.</param>
        /// <returns>True if the logical directory of x_nodePath is a prefix of the reference path, otherwise false</returns>
        /// <remarks>
        /// The NodePath.FullPath properties for x_nodePath must be the same and the logical path of x_nodePath or of the reference path must be a prefix of the other</remarks>
        public bool getRelativePath(INodePath x_nodePath, out string x_relativePath)
        {
            if(x_nodePath == null)
            {
                throw new ArgumentNullException("x_nodePath");
            }
            bool success = false;
            x_relativePath = null;
            // When the other path's logical directory is exactly this root name, it already ends
            // with the separator and adding another would break the prefix test.
            var root = logicalRootName == x_nodePath.logicalDirectoryName ? x_nodePath.logicalDirectoryName : x_nodePath.logicalDirectoryName + logicalFormatter.directorySeparatorChar;
            // Matching uses the node formatter's comparison, so case sensitivity follows that
            // formatter.
            if(logicalFullPath.StartsWith(root, node.pathFormatter.comparison))
            {
                success = true;
                x_relativePath = "." + logicalFormatter.directorySeparatorChar + logicalFullPath.Substring(root.Length);
            }
            return success;
        }

        #region INotifyPropertyChanged pattern implementation
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void onPropertyChanged(PropertyChangedEventArgs x_e)
        {
            // The handler is checked before invoking so raising an event with no subscribers does
            // nothing.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, x_e);
            }
        }
        #endregion

        /// <summary>
        /// Returns the hashcode of this object
        /// </summary>
        /// <returns></returns>
        // Required when this type overrides operator==
        public override int GetHashCode()
        {
            // Hashes the resolved full path with the formatter's comparer, as Equals compares it.
            var path = fullPath;
            return path == null ? 0 : node.pathFormatter.comparer.GetHashCode(path);
        }

        /// <summary>
        /// Used to check if the object is of the same type
        /// </summary>
        /// <param name="x_obj">Object to compare</param>
        /// <returns>True if both objects are of the same type</returns>
        public override bool Equals(object x_obj)
        {
            // If this is the same instance
            if (ReferenceEquals(this, x_obj) == true)
            {
                return true;
            }

            var x = x_obj as NodePath;

            // If cast failed, object(this) cannot be equal to obj, return false.
            // Always return false to indicate that these object are different types
            if ((object)x == null)
            {
                return false;
            }

            // Equal only when both share the very same node instance and their resolved full paths
            // match under the formatter's comparer.
            return ReferenceEquals(node, x.node) && node.pathFormatter.comparer.Equals(fullPath, x.fullPath);
        }

        /// <summary>
        /// Used to check if two objects are the same
        /// </summary>
        /// <param name="x_path1">Object 1</param>
        /// <param name="x_path2">Object 2</param>
        /// <returns>True if both object are the same</returns>
        public static bool operator ==(NodePath x_path1, NodePath x_path2)
        {
            if (ReferenceEquals(x_path1, x_path2))
            {
                return true;
            }
            if ((object)x_path1 == null)
            {
                return false;
            }
            if ((object)x_path2 == null)
            {
                return false;
            }
            // Mirrors Equals so the operator and the virtual method agree.
            return ReferenceEquals(x_path1.node, x_path2.node) && x_path1.node.pathFormatter.comparer.Equals(x_path1.fullPath, x_path2.fullPath);
        }

        /// <summary>
        /// Used to check if two objects are different
        /// </summary>
        /// <param name="x_path1">Object 1</param>
        /// <param name="x_path2">Object 2</param>
        /// <returns>True if both object are different</returns>
        public static bool operator !=(NodePath x_path1, NodePath x_path2)
        {
            if (ReferenceEquals(x_path1, x_path2))
            {
                return false;
            }
            if ((object)x_path1 == null)
            {
                return true;
            }
            if ((object)x_path2 == null)
            {
                return true;
            }
            // The exact negation of operator ==, kept in the same check order.
            return !ReferenceEquals(x_path1.node, x_path2.node) || !x_path1.node.pathFormatter.comparer.Equals(x_path1.fullPath, x_path2.fullPath);
        }
    }
}
