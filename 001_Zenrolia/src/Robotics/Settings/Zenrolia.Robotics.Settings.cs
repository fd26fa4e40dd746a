/*
 * Defines an exception for configuration errors that carries an optional source URI plus a line
 * and column. Most constructors chain to the message-only constructor, which sets an empty URI and
 * -1 positions, then overwrite only the values they were given, so callers can tell a missing
 * location from a real one.
 */
using System;

namespace Zenrolia.Robotics.Settings
{
    [Serializable]
    public class RoboticsSettingsException : RoboticsException
    {
        /// <summary>
        /// Source file path or address of the faulty setting; empty when the error is not tied to a
        /// source.
        /// </summary>
        private string uri;
        /// <summary>
        /// Line and column hold -1 when no position was supplied.
        /// </summary>
        private int lineNumber;
        private int linePosition;

        /// <summary>
        /// The setters are private, so the location is fixed once a constructor finishes.
        /// </summary>
        public string URI
        {
            get
            {
                return uri;
            }
            private set
            {
                uri = value;
            }
        }
        public int LineNumber
        {
            get
            {
                return lineNumber;
            }
            private set
            {
                lineNumber = value;
            }
        }
        public int LinePosition
        {
            get
            {
                return linePosition;
            }
            private set
            {
                linePosition = value;
            }
        }

            public RoboticsSettingsException()
            {
                URI = string.Empty;
                LineNumber = -1;
                LinePosition = -1;
            }

            public RoboticsSettingsException(string message)
                : base(message)
            {
                URI = string.Empty;
                LineNumber = -1;
                LinePosition = -1;
            }

            public RoboticsSettingsException(string message, Exception inner)
                : base(message, inner)
            {
                URI = string.Empty;
                LineNumber = -1;
                LinePosition = -1;
            }

            protected RoboticsSettingsException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
                : base(info, context)
            {
                URI = string.Empty;
                LineNumber = -1;
                LinePosition = -1;
            }

            public RoboticsSettingsException(string message, string path)
                : this(message)
            {
                // A null path is rejected, so URI is never null after this constructor; the check
                // runs after the chained constructor has set the defaults.
                if (path == null)
                {
                    throw new ArgumentNullException("path");
                }
                URI = path;
            }

            public RoboticsSettingsException(string message, string uri, int line, int column)
                : this(message)
            {
                if (uri == null)
                {
                    throw new ArgumentNullException("uri");
                }
                URI = uri;
                LineNumber = line;
                LinePosition = column;
            }

            public RoboticsSettingsException(string message, int line, int column)
                : this(message)
            {
                LineNumber = line;
                LinePosition = column;
            }

            /// <summary>
            /// Chains to the message-and-inner constructor, so all three location values come from
            /// this constructor's own arguments.
            /// </summary>
            public RoboticsSettingsException(string message, string path, int line, int column, Exception inner)
                : this(message, inner)
            {
                if (path == null)
                {
                    throw new ArgumentNullException("path");
                }
                URI = path;
                LineNumber = line;
                LinePosition = column;
            }

    }
}
