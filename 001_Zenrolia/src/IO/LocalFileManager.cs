/*
 * Puts the file-manager contract on the local disk by forwarding each call to System.IO's
 * Directory, File and FileStream. The listing overloads all funnel into their three-argument forms
 * with the "*" pattern and top-level search as defaults, and GetFilesInfo builds on those listings
 * plus GetFileInfo. removeFile returns quietly on a missing file, while removeDir, moveFile and
 * moveDirectory check first and throw LocalFileManagerException naming the path. createDirectory
 * reports disk refusals as false. The only state is the path formatter, which the FileInfo entries
 * built here also receive.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Zenrolia.IO.Path;

namespace Zenrolia.IO
{
    /// <summary>
    /// File manager of the local disk, over System.IO. Listings return full paths, so they can be
    /// passed straight back as source paths (FileManagerHelper.CopyDir does).
    /// </summary>
    [Serializable]
    public class LocalFileManager : IFileManager
    {
        /// <summary>
        /// Matches every entry name; it is the pattern the overloads without one pass down.
        /// </summary>
        private const string AllPattern = "*";

        /// <summary>
        /// Handed to every FileInfo built in GetFileInfo, so those entries split and combine paths
        /// with the same local rules.
        /// </summary>
        private readonly LocalPathFormatter m_pathFormatter = new LocalPathFormatter();

        public IPathFormatter pathFormatter { get { return m_pathFormatter; } }

        /// <summary>
        /// The local disk holds file attributes.
        /// </summary>
        public bool CanSetAttribute { get { return true; } }

        public string[] getDirectories(string x_path)
        {
            // The shorter overloads only fill in defaults, so any change to how directories are
            // listed belongs in the three-argument form.
            return getDirectories(x_path, AllPattern, SearchOption.TopDirectoryOnly);
        }

        public string[] getDirectories(string x_path, string x_searchPattern)
        {
            return getDirectories(x_path, x_searchPattern, SearchOption.TopDirectoryOnly);
        }

        public string[] getDirectories(string x_path, string x_searchPattern, SearchOption x_searchOption)
        {
            // Directory.GetDirectories throws DirectoryNotFoundException for a missing x_path, and
            // each result is x_path joined with the entry name.
            return Directory.GetDirectories(x_path, x_searchPattern, x_searchOption);
        }

        public string[] getFiles(string x_path)
        {
            return getFiles(x_path, AllPattern, SearchOption.TopDirectoryOnly);
        }

        public string[] getFiles(string x_path, string x_searchPattern)
        {
            return getFiles(x_path, x_searchPattern, SearchOption.TopDirectoryOnly);
        }

        public string[] getFiles(string x_path, string x_searchPattern, SearchOption x_searchOption)
        {
            return Directory.GetFiles(x_path, x_searchPattern, x_searchOption);
        }

        public FileInfo[] GetFilesInfo(string path)
        {
            return GetFilesInfo(path, AllPattern, SearchOption.TopDirectoryOnly);
        }

        public FileInfo[] GetFilesInfo(string path, string searchPattern)
        {
            return GetFilesInfo(path, searchPattern, SearchOption.TopDirectoryOnly);
        }

        /// <summary>
        /// Directories first, then files, each described by GetFileInfo.
        /// </summary>
        public FileInfo[] GetFilesInfo(string path, string searchPattern, SearchOption searchOption)
        {
            // With AllDirectories both listings recurse. Each entry is then looked up again by
            // GetFileInfo, so an entry removed between the listing and the lookup comes back as
            // not existing instead of failing.
            return getDirectories(path, searchPattern, searchOption)
                .Concat(getFiles(path, searchPattern, searchOption))
                .Select(GetFileInfo)
                .ToArray();
        }

        public bool directoryExist(string x_path)
        {
            return Directory.Exists(x_path);
        }

        public bool fileExist(string x_path)
        {
            // File.Exists gives false for a directory, and false rather than an exception for a
            // path it cannot check.
            return File.Exists(x_path);
        }

        /// <summary>
        /// Size in bytes and last write time as invariant text; a directory has no size.
        /// </summary>
        public FileInfo GetFileInfo(string path)
        {
            if (File.Exists(path))
            {
                var info = new System.IO.FileInfo(path);
                // A 1024-byte file gives the size text "1024"; invariant culture keeps both texts
                // the same whatever the machine's culture is.
                return FileInfo.CreateExisting(pathFormatter, path, info.Length.ToString(CultureInfo.InvariantCulture),
                                               info.LastWriteTime.ToString(CultureInfo.InvariantCulture));
            }
            if (Directory.Exists(path))
            {
                // The empty size text is what tells a directory entry apart from a file entry.
                return FileInfo.CreateExisting(pathFormatter, path, string.Empty,
                                               Directory.GetLastWriteTime(path).ToString(CultureInfo.InvariantCulture));
            }
            // Reached when the path is neither a file nor a directory, including a path the checks
            // above could not read.
            return FileInfo.CreateNotExisting(pathFormatter, path);
        }

        /// <summary>
        /// Creates the directory and its missing parents; false when the disk refuses.
        /// </summary>
        public bool createDirectory(string x_path)
        {
            try
            {
                // CreateDirectory does nothing when the directory already exists, so that case
                // also returns true.
                Directory.CreateDirectory(x_path);
                return true;
            }
            catch (IOException)
            {
                // Raised, for example, when a file of the same name already occupies the path.
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                // Any other exception, such as ArgumentException for an invalid path, still
                // propagates to the caller.
                return false;
            }
        }

        public void removeDir(string x_path, bool x_recursive)
        {
            // Checking first gives the caller LocalFileManagerException with the path instead of
            // System.IO's own error. A non-recursive delete of a non-empty directory still throws
            // IOException from Directory.Delete.
            if (!Directory.Exists(x_path))
                throw new LocalFileManagerException(string.Format(CultureInfo.InvariantCulture, "Directory '{0}' does not exist.", x_path));
            Directory.Delete(x_path, x_recursive);
        }

        public FileAttributes getFileAttributes(string x_path)
        {
            return File.GetAttributes(x_path);
        }

        public void setFileAttributes(string x_path, FileAttributes x_fileAttributes)
        {
            File.SetAttributes(x_path, x_fileAttributes);
        }

        /// <summary>
        /// Removes the file, read-only or not; a missing file is not an error.
        /// </summary>
        public void removeFile(string x_path)
        {
            if (!File.Exists(x_path))
                return;
            FileAttributes attributes = File.GetAttributes(x_path);
            // File.Delete refuses a read-only file, so the flag is cleared first. Only ReadOnly is
            // masked off, so ReadOnly|Archive becomes Archive.
            if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                File.SetAttributes(x_path, attributes & ~FileAttributes.ReadOnly);
            File.Delete(x_path);
        }

        public Stream getStream(string x_path, FileMode x_mode, FileAccess x_access)
        {
            // The caller owns and disposes the stream; with FileMode.Open a missing file makes the
            // FileStream constructor throw.
            return new FileStream(x_path, x_mode, x_access);
        }

        public void moveFile(string x_sourceFileName, string x_destFileName)
        {
            if (!File.Exists(x_sourceFileName))
                throw new LocalFileManagerException(string.Format(CultureInfo.InvariantCulture, "File '{0}' does not exist.", x_sourceFileName));
            // The two-argument File.Move throws IOException when the destination file already
            // exists.
            File.Move(x_sourceFileName, x_destFileName);
        }

        public void moveDirectory(string x_sourceDirName, string x_destDirName)
        {
            if (!Directory.Exists(x_sourceDirName))
                throw new LocalFileManagerException(string.Format(CultureInfo.InvariantCulture, "Directory '{0}' does not exist.", x_sourceDirName));
            // Directory.Move throws IOException when the destination already exists.
            Directory.Move(x_sourceDirName, x_destDirName);
        }
    }
}
