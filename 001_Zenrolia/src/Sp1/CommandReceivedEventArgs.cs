using System;

namespace Zenrolia.Sp1
{
    /// <summary>
    /// The data object is untyped. Its contents depend on the command it comes with.
    /// </summary>
    [Serializable]
    public class CommandReceivedEventArgs : EventArgs
    {
        Command m_command;
        object m_data;

        /// <summary>
        ///   <see cref="CommandReceivedEventArgs">CommandReceivedEventArgs</see> constructor.
        /// </summary>
        /// <param name="x_command">Command received.</param>
        /// <param name="x_data">Addition data of the command.</param>
        public CommandReceivedEventArgs(Command x_command, object x_data)
        {
            m_command = x_command;
            m_data = x_data;
        }

        /// <summary>
        ///   Gets the command received.
        /// </summary>
        public Command command
        {
            get
            {
                return m_command;
            }
        }

        /// <summary>
        ///   Gets additonal data.
        /// </summary>
        public object data
        {
            get
            {
                return m_data;
            }
        }
    }
}
