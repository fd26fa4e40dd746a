using System;

namespace Zenrolia.Logger
{
    /// <summary>
    ///   A <see cref="LogMessage">LogMessage</see> which contains information on source code location.
    /// </summary>
    [Serializable]
    public class LogFileMessage : LogMessage, IFileInformation
    {
        /// <summary>
        ///   Provides information for the code source.
        /// </summary>
        [Serializable]
        public class FileInformation  
        {
            /// <summary>
            ///   Source code.
            /// </summary>
            string m_filePath;

            /// <summary>
            ///   Gets the path of the code source.
            /// </summary>
            public string filePath
            {
                get
                {
                    return m_filePath;
                }
            }

            /// <summary>
            ///   Source code line.
            /// </summary>
            int m_line;

            /// <summary>
            ///   Gets the source code line.
            /// </summary>
            public int line
            {
                get
                {
                    return m_line;
                }
            }

            /// <summary>
            ///   Source code column.
            /// </summary>
            int m_column;

            /// <summary>
            ///   Gets the source code column.
            /// </summary>
            public int column
            {
                get
                {
                    return m_column;
                }
            }

            /// <summary>
            ///   <see cref="FileInformation">FileInformation</see> constructor. 
            /// </summary>
            /// <param name="x_filePath">Path to the code source.</param>
            /// <param name="x_line">Source code's line.</param>
            /// <param name="x_column">Source code's column.</param>
            public FileInformation(string x_filePath, int x_line, int x_column)
            {
                m_filePath = x_filePath;
                m_line = x_line;
                m_column = x_column;
            }
        }

        /// <summary>
        ///   Provides means of file identification.
        /// </summary>
        FileInformation m_file;

        /// <summary>
        ///   <see cref="LogFileMessage">LogFileMessage</see> constructor. 
        /// </summary>
        /// <param name="x_severity">Severity of this message.</param>
        /// <param name="x_message">Message's content.</param>
        /// <param name="x_filePath">Path of the source code.</param>
        public LogFileMessage(SeverityType x_severity, string x_message, string x_filePath) 
            : this( x_severity, x_message, x_filePath, -1, -1 )
        {
        }

        /// <summary>
        ///   <see cref="LogFileMessage">LogFileMessage</see> constructor. 
        /// </summary>
        /// <param name="x_severity">Severity of this message.</param>
        /// <param name="x_message">Message's content.</param>
        /// <param name="x_filePath">Path of the source code.</param>
        /// <param name="x_fileLineNumber">Line number of the source code.</param>
        public LogFileMessage(SeverityType x_severity, string x_message, string x_filePath, int x_fileLineNumber)
            : this( x_severity, x_message, x_filePath, x_fileLineNumber, -1 )
        {
        }

        /// <summary>
        ///   <see cref="LogFileMessage">LogFileMessage</see> constructor. 
        /// </summary>
        /// <param name="x_severity">Severity of this message.</param>
        /// <param name="x_message">Message's content.</param>
        /// <param name="x_filePath">Path of the source code.</param>
        /// <param name="x_fileLineNumber">Line number of the source code.</param>
        /// <param name="x_fileColumnNumber">Column number of the source code.</param>
        public LogFileMessage(SeverityType x_severity, string x_message, string x_filePath, int x_fileLineNumber, int x_fileColumnNumber)
            : base( x_severity, x_message )
        {
            // Every constructor chains here, so m_file is never null, and the location getters
            // never throw.
            m_file = new FileInformation( x_filePath, x_fileLineNumber, x_fileColumnNumber );
        }

        /// <summary>
        ///   Gets the path of the source code.
        /// </summary>
        public string filePath
        {
            get
            {
                return m_file.filePath;
            }
        }

        /// <summary>
        ///   Gets the line number of the source code.
        /// </summary>
        public int lineNumber
        {
            get
            {
                return m_file.line;
            }
        }

        /// <summary>
        ///   Gets the column number of the source code.
        /// </summary>
        public int columnNumber
        {
            get
            {
                return m_file.column;
            }
        }
    }
}
