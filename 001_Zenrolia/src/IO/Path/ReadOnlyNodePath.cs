using System;
using System.ComponentModel;
using System.Diagnostics;

namespace Zenrolia.IO.Path
{
    /// <summary>
    /// Node path that cannot be renamed: it wraps its own copy of a node path, so a later rename
    /// of the given path does not move it. Equality is that of NodePath.
    /// </summary>
    [DebuggerDisplay("LogicalFullPath = {logicalFullPath}")]
    [Serializable]
    public sealed class ReadOnlyNodePath : INodePath
    {
        private readonly NodePath m_path;

        public ReadOnlyNodePath(INodePath x_path)
        {
            if (x_path == null)
            {
                throw new ArgumentNullException("x_path");
            }
            m_path = new NodePath(x_path);
        }

        public string logicalRootName => m_path.logicalRootName;

        public string logicalFullPath => m_path.logicalFullPath;

        public string logicalDirectoryName => m_path.logicalDirectoryName;

        public string fullPath => m_path.fullPath;

        public string fileNameWithoutExtension => m_path.fileNameWithoutExtension;

        /// <summary>Setting the name throws: this path is read only.</summary>
        public string fileName
        {
            get => m_path.fileName;
            set => throw new NotSupportedException("The path is read only.");
        }

        public string extension => m_path.extension;

        public string directoryName => m_path.directoryName;

        public DependantNode node => m_path.node;

        public IPathResolver pathResolver => m_path.pathResolver;

        /// <summary>Returns true, this path is read only.</summary>
        public bool isReadOnly => true;

        /// <summary>Never raised, since the path cannot change.</summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { }
            remove { }
        }

        public bool getRelativePath(INodePath x_nodePath, out string x_relativePath)
        {
            return m_path.getRelativePath(x_nodePath, out x_relativePath);
        }

        public override int GetHashCode()
        {
            return m_path.GetHashCode();
        }

        public override bool Equals(object x_obj)
        {
            var x = x_obj as ReadOnlyNodePath;
            return (object)x != null && m_path == x.m_path;
        }

        public static bool operator ==(ReadOnlyNodePath x_path1, ReadOnlyNodePath x_path2)
        {
            if (ReferenceEquals(x_path1, x_path2))
            {
                return true;
            }
            if ((object)x_path1 == null || (object)x_path2 == null)
            {
                return false;
            }
            return x_path1.m_path == x_path2.m_path;
        }

        public static bool operator !=(ReadOnlyNodePath x_path1, ReadOnlyNodePath x_path2)
        {
            return !(x_path1 == x_path2);
        }
    }
}
