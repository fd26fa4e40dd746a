using Zenrolia.Robotics;
using Zenrolia.IO.Path;
using System.IO;

namespace Zenrolia.IO
{
	/// <summary>
	/// Storage-neutral file access, so the same caller code can work on a local disk or on FTP
	/// storage; paths are to be built with pathFormatter rather than System.IO.Path.
	/// </summary>
	public interface IFileManager
	{
        IPathFormatter pathFormatter { get; }
        /// <summary>
        /// Check this before setFileAttributes, since some storage cannot hold file attributes.
        /// </summary>
        bool CanSetAttribute { get; }
        string[] getDirectories(string x_path);
        string[] getDirectories(string x_path, string x_searchPattern);
        string[] getDirectories(string x_path, string x_searchPattern, SearchOption x_searchOption);
        string[] getFiles(string x_path);
        string[] getFiles(string x_path, string x_searchPattern);
        string[] getFiles(string x_path, string x_searchPattern, SearchOption x_searchOption);
        FileInfo[] GetFilesInfo(string path);
        FileInfo[] GetFilesInfo(string path, string searchPattern);
        FileInfo[] GetFilesInfo(string path, string searchPattern, SearchOption searchOption);
        bool directoryExist(string x_path);
        bool fileExist(string x_path);
        FileInfo GetFileInfo(string path);
        bool createDirectory(string x_path);
        void removeDir(string x_path, bool x_recursive);
        FileAttributes getFileAttributes(string x_path);
        void setFileAttributes(string x_path, FileAttributes x_fileAttributes);
        void removeFile(string x_path);
        /// <summary>
        /// The caller owns the returned stream and must dispose it.
        /// </summary>
        Stream getStream(string x_path, FileMode x_mode, FileAccess x_access);
		void moveFile(string x_sourceFileName, string x_destFileName);
        void moveDirectory(string x_sourceDirName, string x_destDirName);
	}
}
