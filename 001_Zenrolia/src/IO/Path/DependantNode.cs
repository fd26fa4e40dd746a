using System;
using System.Diagnostics;
using System.IO;

namespace Zenrolia.IO.Path
{
    /// <summary>
    /// Named node of the logical path space. A root node is placed on a file manager at a fixed
    /// path; any other node hangs off a parent node at a path relative to it. A node is the file
    /// manager of the paths under it: every file operation, on physical paths, goes to the root's
    /// file manager.
    /// </summary>
    [DebuggerDisplay("name = {name}, fullPath = {fullPath}")]
    [Serializable]
    public class DependantNode : IFileManager
    {
        private readonly IFileManager m_fileManager;

        private readonly DependantNode m_parent;

        private readonly string m_name;

        private readonly string m_path;

        /// <summary>Name of the node, the part before "://" in a logical path.</summary>
        public string name { get { return m_name; } }

        /// <summary>The node this node depends on, or null for a root node.</summary>
        public DependantNode parent { get { return m_parent; } }

        /// <summary>
        /// Physical path of the node: the root path, or the parent's full path combined with the
        /// relative path. It is computed on each read, so a moved parent moves its children.
        /// </summary>
        public string fullPath
        {
            get { return m_parent == null ? m_path : pathFormatter.combine(m_parent.fullPath, m_path); }
        }

        /// <summary>The path rules of the storage the node lives on.</summary>
        public IPathFormatter pathFormatter { get { return m_fileManager.pathFormatter; } }

        /// <summary>
        /// Root node placed at x_path on x_fileManager.
        /// </summary>
        public DependantNode(IFileManager x_fileManager, string x_name, string x_path)
        {
            m_fileManager = x_fileManager ?? throw new ArgumentNullException(nameof(x_fileManager));
            m_name = x_name ?? throw new ArgumentNullException(nameof(x_name));
            m_path = x_path ?? throw new ArgumentNullException(nameof(x_path));
        }

        /// <summary>
        /// Node placed at x_relativePath under x_parent, on the parent's storage.
        /// </summary>
        public DependantNode(DependantNode x_parent, string x_name, string x_relativePath)
        {
            m_parent = x_parent ?? throw new ArgumentNullException(nameof(x_parent));
            m_fileManager = x_parent.m_fileManager;
            m_name = x_name ?? throw new ArgumentNullException(nameof(x_name));
            m_path = x_relativePath ?? throw new ArgumentNullException(nameof(x_relativePath));
        }

        /// <summary>Combines two paths with the rules of the node's storage.</summary>
        public string Combine(string x_path1, string x_path2)
        {
            return pathFormatter.combine(x_path1, x_path2);
        }

        /// <summary>Opens a file given by its physical path; the caller disposes the stream.</summary>
        public Stream getStream(string x_fullPath, FileMode x_mode, FileAccess x_access)
        {
            return m_fileManager.getStream(x_fullPath, x_mode, x_access);
        }

        public bool CanSetAttribute { get { return m_fileManager.CanSetAttribute; } }

        public string[] getDirectories(string x_path)
        {
            return m_fileManager.getDirectories(x_path);
        }

        public string[] getDirectories(string x_path, string x_searchPattern)
        {
            return m_fileManager.getDirectories(x_path, x_searchPattern);
        }

        public string[] getDirectories(string x_path, string x_searchPattern, SearchOption x_searchOption)
        {
            return m_fileManager.getDirectories(x_path, x_searchPattern, x_searchOption);
        }

        public string[] getFiles(string x_path)
        {
            return m_fileManager.getFiles(x_path);
        }

        public string[] getFiles(string x_path, string x_searchPattern)
        {
            return m_fileManager.getFiles(x_path, x_searchPattern);
        }

        public string[] getFiles(string x_path, string x_searchPattern, SearchOption x_searchOption)
        {
            return m_fileManager.getFiles(x_path, x_searchPattern, x_searchOption);
        }

        public FileInfo[] GetFilesInfo(string path)
        {
            return m_fileManager.GetFilesInfo(path);
        }

        public FileInfo[] GetFilesInfo(string path, string searchPattern)
        {
            return m_fileManager.GetFilesInfo(path, searchPattern);
        }

        public FileInfo[] GetFilesInfo(string path, string searchPattern, SearchOption searchOption)
        {
            return m_fileManager.GetFilesInfo(path, searchPattern, searchOption);
        }

        public FileInfo GetFileInfo(string path)
        {
            return m_fileManager.GetFileInfo(path);
        }

        public void removeDir(string x_path, bool x_recursive)
        {
            m_fileManager.removeDir(x_path, x_recursive);
        }

        public FileAttributes getFileAttributes(string x_path)
        {
            return m_fileManager.getFileAttributes(x_path);
        }

        public void setFileAttributes(string x_path, FileAttributes x_fileAttributes)
        {
            m_fileManager.setFileAttributes(x_path, x_fileAttributes);
        }

        public void moveFile(string x_sourceFileName, string x_destFileName)
        {
            m_fileManager.moveFile(x_sourceFileName, x_destFileName);
        }

        public void moveDirectory(string x_sourceDirName, string x_destDirName)
        {
            m_fileManager.moveDirectory(x_sourceDirName, x_destDirName);
        }

        public bool fileExist(string x_fullPath)
        {
            return m_fileManager.fileExist(x_fullPath);
        }

        public bool directoryExist(string x_fullPath)
        {
            return m_fileManager.directoryExist(x_fullPath);
        }

        public bool createDirectory(string x_fullPath)
        {
            return m_fileManager.createDirectory(x_fullPath);
        }

        public void removeFile(string x_fullPath)
        {
            m_fileManager.removeFile(x_fullPath);
        }
    }
}
