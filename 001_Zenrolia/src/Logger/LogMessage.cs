using System;

namespace Zenrolia.Logger
{
    /// <summary>
    ///  Describes a log message.
    /// </summary>
    [Serializable]
    public class LogMessage
    {
        /// <summary>
        ///   Message's severity.
        /// </summary>
        SeverityType m_severity;

        /// <summary>
        ///   <see cref="LogMessage">LogMessage</see> constructor. 
        /// </summary>
        /// <param name="x_severity">Severity of this message.</param>
        /// <param name="x_message">Message's content.</param>
        public LogMessage(SeverityType x_severity, string x_message)
        {
            m_severity = x_severity;
            m_message = x_message;
        }

        /// <summary>
        ///   Gets the message's severity type.
        /// </summary>
        public SeverityType severity
        {
            get
            {
                return m_severity;
            }
        }

        /// <summary>
        ///   Message.
        /// </summary>
        string m_message;

        /// <summary>
        ///   Message's content.
        /// </summary>
        public string message
        {
            get
            {
                return m_message;
            }
        }
    }
}
