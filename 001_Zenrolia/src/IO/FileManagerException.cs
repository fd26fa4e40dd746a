using System;
using System.IO;
using System.Runtime.Serialization;

namespace Zenrolia.IO
{
    /// <summary>
    /// Exception thrown by the file manager.
    /// </summary>
    [Serializable]
    public class FileManagerException : IOException
    {
        /// <summary>
        /// Initializes a new instance of a FileManagerException object.
        /// </summary>
        public FileManagerException()
        {
        }

        /// <summary>
        /// Initializes a new instance of a FileManagerException object.
        /// </summary>
        /// <param name="message">The error message.</param>
        public FileManagerException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of a FileManagerException object.
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="inner">The inner exception.</param>
        public FileManagerException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of a FileManagerException object.
        /// </summary>
        protected FileManagerException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    /// <summary>
    /// Represents an exception that is caused by errors when making file system calls on local files.
    /// </summary>
    [Serializable]
    public class LocalFileManagerException : FileManagerException
    {
        #region CONSTRUCTORS

        /// <summary>
        /// Initializes a new instance of a LocalFileManagerException object.
        /// </summary>
        public LocalFileManagerException()
        {
        }

        /// <summary>
        /// Initializes a new instance of a LocalFileManagerException object.
        /// </summary>
        /// <param name="message">The error message.</param>
        public LocalFileManagerException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of a LocalFileManagerException object.
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="inner">The inner exception.</param>
        public LocalFileManagerException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of a LocalFileManagerException object.
        /// </summary>
        protected LocalFileManagerException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        #endregion
    }

    /// <summary>
    /// Represents an exception that is caused by errors when making file system calls on files stored on a remote machine
    /// using the FTP protocol.
    /// </summary>
    [Serializable]
    public class FTPFileManagerException : FileManagerException
    {
        #region CONSTRUCTORS

        /// <summary>
        /// Initializes a new instance of a FTPFileManagerException object.
        /// </summary>
        public FTPFileManagerException()
        {
        }

        /// <summary>
        /// Initializes a new instance of a FTPFileManagerException object.
        /// </summary>
        /// <param name="message">The error message.</param>
        public FTPFileManagerException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of a FTPFileManagerException object.
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="inner">The inner exception.</param>
        public FTPFileManagerException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of a FTPFileManagerException object.
        /// </summary>
        protected FTPFileManagerException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        #endregion
    }
}
