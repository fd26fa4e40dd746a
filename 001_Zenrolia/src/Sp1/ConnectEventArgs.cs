using System;

namespace Zenrolia.Sp1
{
    [Serializable]
    public class ConnectEventArgs : EventArgs
    {
        /// <summary>
        /// The values are set only through the constructor.
        /// </summary>
        public String Address { get; private set; }
        public UInt16 Port { get; private set; }
        public ConnectionStatus Status { get; private set; }

        /// <summary>
        /// Construct a new instance of the <see cref="ConnectEventArgs">ConnectEventArgs</see> class.
        /// </summary>   
        public ConnectEventArgs(string address, UInt16 port, ConnectionStatus connectionMode)
        {
            Address = address;
            Port = port;
            Status = connectionMode;
        }
    }
}
