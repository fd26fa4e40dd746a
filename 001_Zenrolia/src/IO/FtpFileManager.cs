using System;

using System.IO;

using Zenrolia.IO.Path;

namespace Zenrolia.IO
{
    #region ZENROLIA Class

    /// <summary>
    /// Class that will store the information of a FtpTransferInfo
    /// </summary>
    public class FtpTransferEventArgs : EventArgs
    {
        /// <summary>
        /// store the path 
        /// </summary>
        private readonly string path;

        /// <summary>
        /// store the FileMode
        /// </summary>
        private readonly FileMode mode;

        /// <summary>
        /// store the FileAccess
        /// </summary>
        private readonly FileAccess access;

        /// <summary>
        /// store the FtpWebResponse
        /// </summary>
        private readonly System.Net.FtpWebResponse response;

        /// <summary>
        /// give the Path of the file transfert event
        /// </summary>
        public string Path
        {
            get
            {
                return path;
            }
        }

        /// <summary>
        /// give the mode of the file transfert event
        /// </summary>
        public FileMode Mode
        {
            get
            {
                return mode;
            }
        }

        /// <summary>
        /// give the access of the file transfert event
        /// </summary>
        public FileAccess Access
        {
            get
            {
                return access;
            }
        }

        /// <summary>
        /// give the response of the file transfert event
        /// </summary>
        public System.Net.FtpWebResponse Response
        {
            get
            {
                return response;
            }
        }

        /// <summary>
        /// constructor of the class FtpTransferEventArgs
        /// </summary>
        /// <param name="path">Path of the file transfert</param>
        /// <param name="mode">FileMode</param>
        /// <param name="access">FileAccess</param>
        /// <param name="response">response of the FtpWeb</param>
        public FtpTransferEventArgs(string path, FileMode mode, FileAccess access, System.Net.FtpWebResponse response)
        {
            // Arguments are stored exactly as given, with no null checks, so Path and Response may
            // be null.
            this.path = path;
            this.mode = mode;
            this.access = access;
            this.response = response;
        }
    }

    /// <summary>
    /// Class that will store the information of a FtpRemove
    /// </summary>
    public class FtpRemoveEventArgs : EventArgs
    {
        /// <summary>
        /// store the path of a delete action
        /// </summary>
        private readonly string path;

        /// <summary>
        /// store the FtpWebResponse
        /// </summary>
        private readonly System.Net.FtpWebResponse response;

        /// <summary>
        /// give the Path ofthe file remove event
        /// </summary>
        public string Path
        {
            get
            {
                return path;
            }
        }

        /// <summary>
        /// give the response of the file transfert remove
        /// </summary>
        public System.Net.FtpWebResponse Response
        {
            get
            {
                return response;
            }
        }

        /// <summary>
        /// constructor of the class FtpRemoveEventArgs
        /// </summary>
        /// <param name="path">Path of the file remove</param>
        /// <param name="response">response of the FtpWeb</param>
        public FtpRemoveEventArgs(string path, System.Net.FtpWebResponse response)
        {
            // No validation is done here, so either value may be null for the handler that
            // receives it.
            this.path = path;
            this.response = response;
        }
    }
    #endregion
}
