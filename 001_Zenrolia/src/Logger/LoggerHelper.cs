using System;

namespace Zenrolia.Logger
{
    /// <summary>
    /// Static logging hub. Every message is raised through messageReceived with a null sender.
    /// </summary>
    public static class LoggerHelper
    {
        /// <summary>
        ///   True if verbose messages are logged.
        /// </summary>
        private static bool mVerbose = false;

        /// <summary>
        ///   Fired when a message is received.
        /// </summary>
        public static event EventHandler<LogEventArgs> messageReceived;

        /// <summary>
        ///   Gets or sets the verbose of this instance.
        /// </summary>
        public static bool verbose
        {
            get
            {
                return mVerbose;
            }
            set
            {
                mVerbose = value;
            }
        }

        /// <summary>
        ///   Provides a convenient way to log a message.
        /// </summary>
        /// <param name="x_severity">Severity type.</param>
        /// <param name="x_message">Message.</param>
        public static void log(SeverityType x_severity, string x_message)
        {
            log(new LogMessage(x_severity, x_message));
        }
        
        /// <summary>
        ///   Provides a convenient way to log a message.
        /// </summary>
        /// <param name="x_severity">Severity type.</param>
        /// <param name="x_message">Message.</param>
        /// <param name="x_filePath">Path of the source code.</param>
        public static void log(SeverityType x_severity, string x_message, string x_filePath)
        {
            log(new LogFileMessage(x_severity, x_message, x_filePath));
        }

        /// <summary>
        ///   Provides a convenient way to log a message.
        /// </summary>
        /// <param name="x_severity">Severity type.</param>
        /// <param name="x_message">Message.</param>
        /// <param name="x_filePath">Path of the source code.</param>
        /// <param name="x_fileLineNumber">Line number of the source code.</param>
        public static void log(SeverityType x_severity, string x_message, string x_filePath, int x_fileLineNumber)
        {
            log(new LogFileMessage(x_severity, x_message, x_filePath, x_fileLineNumber));
        }

        /// <summary>
        ///   Provides a convenient way to log a message.
        /// </summary>
        /// <param name="x_severity">Severity type.</param>
        /// <param name="x_message">Message.</param>
        /// <param name="x_filePath">Path of the source code.</param>
        /// <param name="x_fileLineNumber">Line number of the source code.</param>
        /// <param name="x_fileColumnNumber">Column number of the source code.</param>
        public static void log(SeverityType x_severity, string x_message, string x_filePath, int x_fileLineNumber, int x_fileColumnNumber)
        {
            log(new LogFileMessage(x_severity, x_message, x_filePath, x_fileLineNumber, x_fileColumnNumber));
        }

        public static void log(LogMessage msg)
        {
            // Copies the event into a local first, so a subscriber removed during the null check
            // cannot cause a null call.
            var messageReceived = LoggerHelper.messageReceived;

            // Creates LogEventArgs.
            LogEventArgs ev = new LogEventArgs(msg);

            // Notifies that a message is received.
            if (messageReceived != null) 
            {
                // Handlers run synchronously on the caller's thread. An exception from a handler
                // propagates to the caller of log.
                messageReceived(null, ev);
            }
        }

        public static void logVerbose(SeverityType x_severity, string x_message)
        {
            logVerbose(new LogMessage(x_severity, x_message));
        }

        /// <summary>
        /// Only forwards when verbose is on. The message object is still built by the caller.
        /// </summary>
        public static void logVerbose(LogMessage x_msg)
        {
            if (mVerbose)
            {
                log(x_msg);
            }
        }
    }
}
