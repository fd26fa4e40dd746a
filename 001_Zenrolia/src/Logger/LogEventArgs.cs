using System;

namespace Zenrolia.Logger
{
    /// <summary>
    ///   A LogEventArgs contains LogMessage.
    /// </summary>
    /// <seealso cref="LogMessage"/>
    [Serializable]
    public class LogEventArgs : EventArgs
    {
        /// <summary>
        ///   Message.
        /// </summary>
        LogMessage m_message;

        /// <summary>
        ///   <see cref="LogEventArgs">LogEventArgs</see> constructor. 
        /// </summary>
        /// <param name="x_message"><see cref="LogMessage">LogMessage</see> contained in the event.</param>
        public LogEventArgs(LogMessage x_message)
        {
            m_message = x_message;
        }

        /// <summary>
        ///   Gets the LogMessage.
        /// </summary>
        public LogMessage message
        {
            get
            {
                return m_message;
            }
        }
    }
}
