using System;

using System.IO;

using Zenrolia.IO.Path;

namespace Zenrolia.IO
{
    #region Interface
    /// <summary>
    /// Abstract class use to copy file with the associate paramter
    /// </summary>
    public abstract class CopyFileParameter : ICopyFileParameter
    {
        /// <summary>
        /// store the last response
        /// </summary>
        AskForFileResponse lastResponse_value = AskForFileResponse.NO;

        /// <summary>
        /// action to perform when a path should be ignore
        /// </summary>
        /// <param name="fullPath">Path of the file to ignore</param>
        /// <returns>true if the the file should be ignore</returns>
        public virtual bool IgnorePath(string fullPath)
        {
            return false;
        }

        #region Properties IFileManagerParam

        /// <summary>
        /// define if we should ask of the read d only
        /// </summary>
        private bool askForReadOnly_value;
        /// <summary>
        /// gei or set if we should ask for the file is read only
        /// </summary>
        public bool askForReadOnly
        {
            get
            {
                return askForReadOnly_value;
            }
            set
            {
                askForReadOnly_value = value;
            }
        }

        /// <summary>
        /// define the overwrite mode
        /// </summary>
        private OverwriteMode overwrite_value;
        /// <summary>
        /// gei or set the overwrite mode
        /// </summary>
        public OverwriteMode overwrite
        {
            get
            {
                return overwrite_value;
            }
            set
            {
                overwrite_value = value;
            }
        }

        /// <summary>
        /// send back true if we should cancel the Copy progress
        /// </summary>
        public bool cancel
        {
            get
            {
                return lastResponse == AskForFileResponse.CANCEL;
            }
        }

        /// <summary>
        /// say the last result of the demand
        /// </summary>
        public AskForFileResponse lastResponse
        {
            get
            {
                return lastResponse_value;
            }
        }
        #endregion

        #region Action IFileManagerParam

        /// <summary>
        /// function that call the overload function to perform the action of IHM
        /// </summary>
        /// <param name="fm">file manager use to get the file information</param>
        /// <param name="fileFullPath">full path of the file</param>
        /// <returns>the result of the query</returns>
        public AskForFileResponse askForFile(IFileManager fm,
                                            string fileFullPath)
        {
            // The answer is stored before it is returned, so cancel and lastResponse reflect the
            // latest question asked.
            lastResponse_value = askForFileHandler(fm, fileFullPath);
            return lastResponse_value;
        }

        /// <summary>
        /// handler to perform the ihm question
        /// </summary>
        /// <param name="fm">file manager use to get the file information</param>
        /// <param name="fileFullPath">full path of the file</param>
        /// <returns>the result of the query</returns>
        protected abstract AskForFileResponse askForFileHandler(IFileManager fm,
                                                                string fileFullPath);
        #endregion

    }

    /// <summary>
    /// Abstract class use to remove file with the associate paramter
    /// </summary>
    public abstract class RemoveFileParameter
    {
        /// <summary>
        /// store the last response
        /// </summary>
        AskForFileResponse lastResponse_value = AskForFileResponse.NO;

        #region Properties IFileManagerParam
        /// <summary>
        /// define the read only behaviour mode
        /// 0 = YES, 1 = NO, 2 = ASK
        /// </summary>
        private RemoveFileParameter.RemoveReadOnlyMode readOnlyMode_value;
        /// <summary>
        /// gei or set the readOnlyMode mode
        /// 0 = YES, 1 = NO, 2 = ASK
        /// </summary>
        public RemoveFileParameter.RemoveReadOnlyMode readOnlyMode
        {
            get
            {
                return readOnlyMode_value;
            }
            set
            {
                readOnlyMode_value = value;
            }
        }

        /// <summary>
        /// get if we should cancel the remove process
        /// </summary>
        public bool cancel
        {
            get
            {
                return (lastResponse == AskForFileResponse.CANCEL);
            }
        }

        /// <summary>
        /// say the last result of the demand
        /// </summary>
        public AskForFileResponse lastResponse
        {
            get
            {
                return lastResponse_value;
            }
        }
        #endregion

        #region Action IFileManagerParam

        /// <summary>
        /// The explicit values match the 0, 1, 2 numbering given in the comments on readOnlyMode.
        /// </summary>
        public enum RemoveReadOnlyMode
        { YES = 0, NO = 1, ASK = 2 }

        /// <summary>
        /// function that call the overload function to perform the action of IHM
        /// </summary>
        /// <param name="fm">file manager use to get the file information</param>
        /// <param name="fileFullPath">full path of the file</param>
        /// <returns>the result of the query</returns>
        public AskForFileResponse askForFile(IFileManager fm,
                                            string fileFullPath)
        {
            lastResponse_value = askForFileHandler(fm, fileFullPath);
            return lastResponse_value;
        }

        /// <summary>
        /// handler to perform the ihm question
        /// </summary>
        /// <param name="fm">file manager use to get the file information</param>
        /// <param name="fileFullPath">full path of the file</param>
        /// <returns>the result of the query</returns>
        protected abstract AskForFileResponse askForFileHandler(IFileManager fm,
                                                                string fileFullPath);
        #endregion

    }

    /// <summary>
    /// use a default constructor that copy without IHM
    /// </summary>
    public class CopyAllFileWithoutIHM : CopyFileParameter
    {
        /// <summary>
        /// handler without IHM
        /// </summary>
        /// <param name="fm">file manager use to get the file information</param>
        /// <param name="fileFullPath">full path of the file</param>
        /// <returns>the result of the query</returns>
        protected override AskForFileResponse askForFileHandler(IFileManager fm, string fileFullPath)
        {
            // Always answers YES, so every overwrite that would have asked goes ahead, and cancel
            // is never set by this class.
            return AskForFileResponse.YES;
        }
    }

    /// <summary>
    /// Class used in order to define we will remove file without IHM information
    /// </summary>
    public sealed class RemoveAllFileWithoutIHM : RemoveFileParameter
    {
        /// <summary>
        /// handler without IHM
        /// </summary>
        /// <param name="fm">file manager use to get the file information</param>
        /// <param name="fileFullPath">full path of the file</param>
        /// <returns>the result of the query</returns>
        protected override AskForFileResponse askForFileHandler(IFileManager fm, string fileFullPath)
        {
            return AskForFileResponse.YES;
        }
    }
    #endregion

	/// <summary>
	/// class that help to perform the basic action for filemanager
	/// </summary>
	public static class FileManagerHelper
    {
        #region Attribut

        /// <summary>
        /// Parameter to call copy without IHM
        /// </summary>
        static CopyAllFileWithoutIHM copyFileNoIHM_value;
        /// <summary>
        /// Parameter to call copy without IHM
        /// </summary>
        static public CopyAllFileWithoutIHM copyFileNoIHM
        {
            get
            {
                // Created lazily on first use and then shared by every caller. Because copies
                // change overwrite and askForReadOnly on the parameter, those changes persist
                // across calls. The ?? form does no locking.
                return copyFileNoIHM_value ?? (copyFileNoIHM_value = new CopyAllFileWithoutIHM());
            }
        }

        /// <summary>
        /// Parameter to call remove without IHM
        /// </summary>
        static RemoveAllFileWithoutIHM removeFileNoIHM_value;
        /// <summary>
        /// Parameter to call remove without IHM
        /// </summary>
        static public RemoveAllFileWithoutIHM removeFileNoIHM
        {
            get
            {
                return removeFileNoIHM_value ?? (removeFileNoIHM_value = new RemoveAllFileWithoutIHM());
            }
        }

        /// <summary>
        /// FileManager on the local disk
        /// </summary>
        static LocalFileManager localFileManager_value;
        /// <summary>
        /// static property to use in order to get the item of the local disk
        /// </summary>
        static public LocalFileManager localFileManager
        {
            get
            {
                return localFileManager_value ?? (localFileManager_value = new LocalFileManager());
            }
        }

        #endregion

        #region copy

        /// <summary>
        /// This method copies directories from your local machine
        /// to a specified destination. with parameter
        /// </summary>
        /// <param name="srcFileManager">source FileManager</param>
        /// <param name="srcPath">name of the source directory</param>
        /// <param name="dstFileManager">destination FileManager</param>
        /// <param name="dstPath">name of the destination directory</param>
        /// <param name="param">parameter such as overwrite to use during the file transfert</param>
        /// <returns>true if the function have correctly done the operation, otherwise false</returns>
        public static bool CopyDir
            (
            IFileManager srcFileManager, string srcPath,
            IFileManager dstFileManager, string dstPath,
            ICopyFileParameter param
            )
        {
            if (srcFileManager == null)
                throw new ArgumentNullException(Literal.Text_FilemanagerNull);

            if (srcPath == null)
                throw new ArgumentNullException(Literal.Text_srcPathNull);

            if (dstFileManager == null)
                throw new ArgumentNullException(Literal.Text_dstFileManagerNull);

            if (dstPath == null)
                throw new ArgumentNullException(Literal.Text_dstPathNull);

            if (param == null)
               throw new ArgumentNullException(Literal.Text_ParamNull);

            //check param before
            if (param.IgnorePath(srcPath))
                return true;

            // A cancel left over from an earlier question on the same parameter object stops the
            // copy before anything is done.
            if (param.cancel)
                return false;

            //should i copy that dir ?
            if (!srcFileManager.directoryExist(srcPath))
                return false;

            // if destination directory doesn't exist create it.
            if (!dstFileManager.directoryExist(dstPath))
                dstFileManager.createDirectory(dstPath);

            // get Files
            string[] srcfiles = srcFileManager.getFiles(srcPath);
            // copy data files
            String filename;
            String destfile;
            // The loop checks cancel on every pass, so a CANCEL answer stops the remaining files.
            // A single file that is skipped or refused does not stop the loop.
            for (int i = 0; i < srcfiles.Length && !param.cancel; i++)
            {
                filename = srcFileManager.pathFormatter.getFileName(srcfiles[i]);
                destfile = dstFileManager.pathFormatter.combine(dstPath, filename);
                CopyFile(srcFileManager, srcfiles[i], dstFileManager, destfile, param);
            }

            // Subfolders are copied only if the user has not cancelled while the files were being
            // copied.
            bool result = (!param.cancel);

            // get sub directories
            string[] srcFolders = srcFileManager.getDirectories(srcPath);
            // The loop stops at the first subfolder that returns false. That happens on a cancel,
            // and also when that subfolder no longer exists.
            for (int j = 0; j < srcFolders.Length && result; j++)
            {
                filename = srcFileManager.pathFormatter.getFileName(srcFolders[j]);
                destfile = dstFileManager.pathFormatter.combine(dstPath, filename);
                result = CopyDir(srcFileManager, srcFolders[j], dstFileManager, destfile, param);
            }

            return result;
        }

        /// <summary>
        /// Copies the specified file to a new location
        /// </summary>
        /// <param name="srcFileManager">source FileManager</param>
        /// <param name="srcPath">Path of the source directory</param>
        /// <param name="dstFileManager">destination FileManager</param>
        /// <param name="dstPath">Path of the destination directory</param>
        /// <param name="param">parameter such as overwrite to use during the file transfert</param>
        public static void CopyFile
            (
            IFileManager srcFileManager, string srcPath,
            IFileManager dstFileManager, string dstPath,
            ICopyFileParameter param
            )
        {
            if (srcFileManager == null)
                throw new ArgumentNullException(Literal.Text_FilemanagerNull);

            if (srcPath == null)
                throw new ArgumentNullException(Literal.Text_srcPathNull);

            if (dstFileManager == null)
                throw new ArgumentNullException(Literal.Text_dstFileManagerNull);

            if (dstPath == null)
                throw new ArgumentNullException(Literal.Text_dstPathNull);

            if (param == null)
                throw new ArgumentNullException(Literal.Text_ParamNull);

            //check param before
            if (param.IgnorePath(srcPath))
                return;

            bool CopyDone = false;

            // A missing destination file is always copied, without asking and without looking at
            // the overwrite mode.
            if (dstFileManager.fileExist(dstPath))
            {
                bool Accept = false;
                bool ReadOnlyFile = (dstFileManager.getFileAttributes(dstPath) & 
                                    FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
                // For OverwriteMode.NO, neither Accept nor CopyDone is set, so an existing file is
                // left alone.
                switch (param.overwrite)
                {
                    // With YES, a read-only target triggers a question only when askForReadOnly is
                    // true; otherwise the file is overwritten straight away.
                    case OverwriteMode.YES:
                        //accept to write over if identify as read only
                        if (ReadOnlyFile && param.askForReadOnly)
                            Accept = true;
                        else
                            CopyDone = true;
                        break;

                    case OverwriteMode.ASK:
                        Accept = true;
                        break;
                }

                if (Accept)
                {
                    //need to ask
                    switch (param.askForFile(dstFileManager, dstPath))
                    {
                        case AskForFileResponse.YES: CopyDone = true; break;
                        case AskForFileResponse.YESTOALL:
                            CopyDone = true;
                            // YESTOALL sets overwrite to YES so later files are not asked about.
                            // It clears askForReadOnly only when this particular file was
                            // read-only.
                            param.overwrite = OverwriteMode.YES;
                            if (ReadOnlyFile)
                                param.askForReadOnly = false;
                            break;
                        case AskForFileResponse.NOTOALL: param.overwrite = OverwriteMode.NO; break;
                        // A CANCEL answer also sets overwrite to NO, so no further existing files
                        // are overwritten, and the stored CANCEL makes cancel return true for the
                        // callers.
                        case AskForFileResponse.CANCEL: param.overwrite = OverwriteMode.NO; break;
                    }
                }
            }
            else
                CopyDone = true;

            if (CopyDone)
                CopyFile(srcFileManager, srcPath, dstFileManager, dstPath);
        }
        /// <summary>
        /// Copies the specified source file to a new location
        /// </summary>
        /// <param name="source">source FileManager</param>
        /// <param name="sourcePath">Path of the source directory</param>
        /// <param name="destination">destination FileManager</param>
        /// <param name="destinationPath">Path of the destination directory</param>
        /// <remarks>
        /// create target directories if doesn't exist
        /// Remove Attribut ReadOnly to overwrite
        /// </remarks>
        public static void CopyFile
            (
            IFileManager source, string sourcePath,
            IFileManager destination, string destinationPath
            )
        {
            if (source == null)
                throw new ArgumentNullException(Literal.Text_SourceNull);

            if (sourcePath == null)
                throw new ArgumentNullException(Literal.Text_sourcePathNull);

            if (destination == null)
                throw new ArgumentNullException(Literal.Text_destNull);

            if (destinationPath == null)
                throw new ArgumentNullException(Literal.Text_destPathNull);

            //check if directory exist
            string directoryDestination = destination.pathFormatter.getDirectoryName(destinationPath);
            // The parent folder of the target is created first so that opening the target for
            // writing does not fail on a missing folder.
            if (!destination.directoryExist(directoryDestination))
                destination.createDirectory(directoryDestination);

            //if i can due the option does need to erase read only file, do it remove the ReadOnly attribut
            if (destination.CanSetAttribute)
            {
                // The read-only flag is cleared before the target is opened with FileMode.Create,
                // because the write would otherwise be refused. This is only done when the
                // destination supports attributes.
                if (destination.fileExist(destinationPath))
                {
                    FileAttributes attribut = destination.getFileAttributes(destinationPath);
                    if ((attribut & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        destination.setFileAttributes(destinationPath, attribut & (~FileAttributes.ReadOnly));
                }
            }

            //get the stream
            //create the file
            //copy the file
            using (Stream s = source.getStream(sourcePath, FileMode.Open, FileAccess.Read))
            {
                //close the stream once the copy is finished
                using (Stream d = destination.getStream(destinationPath, FileMode.Create, FileAccess.Write))
                {
                    // When either stream is null, nothing is copied. If the destination stream was
                    // opened anyway, it may already have emptied the target file.
                    if (s != null && d != null)
                    {
                        //both the Reader and the Writer are closed at the end
                        //of the function
                        using (BinaryReader r = new BinaryReader(s))
                        using (BinaryWriter w = new BinaryWriter(d))
                        {
                            bool Finish = false;
                            while (!Finish)
                            {
                                // The file is read in 16384-byte blocks. A short block ends the
                                // loop, so a 40000-byte file is read as 16384 + 16384 + 7232. A
                                // file that is an exact multiple of 16384 bytes ends with an extra
                                // empty read.
                                byte[] b = r.ReadBytes(16384); //16Ko
                                w.Write(b);
                                Finish = (b.Length < 16384);
                            }
                            //flush stream to write in the file
                            w.Flush();
                        }
                    }
                }
            }
        }

        #endregion
    }
}
