using System;

namespace Zenrolia.Sp1
{
    /// <summary>
    /// Carries the status reported when the connection ends.
    /// </summary>
    [Serializable]
    public class DisconnectEventArgs : EventArgs
    {
        DisconnectStatus m_status;

        /// <summary>
        /// Construct a new instance of the <see cref="DisconnectEventArgs">DisconnectEventArgs</see> class.
        /// </summary>
        public DisconnectEventArgs(DisconnectStatus x_status)
        {
            m_status = x_status;
        }

        /// <summary>
        ///   Gets the status of the disconnection.
        /// </summary>
        public DisconnectStatus status
        {
            get
            {
                return m_status;
            }
        }
    }
}
