using System;

namespace Zenrolia.Robotics.Sp1
{
    /// <summary>
    /// Timeout frame: byte 0 is the command, byte 1 the time, in units of 100 ms, after which a silent
    /// link counts as lost (0: no limit).
    /// </summary>
    internal class TimeoutFrame
    {
        /// <summary>
        /// Gets the timeout in units of 100 ms.
        /// </summary>
        public byte Timeout { get; }

        public TimeoutFrame(byte[] buffer)
        {
            if (buffer == null)
            {
                throw new ArgumentNullException(nameof(buffer));
            }
            Timeout = buffer[1];
        }
    }
}
