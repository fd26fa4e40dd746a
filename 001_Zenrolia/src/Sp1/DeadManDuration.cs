using System;

namespace Zenrolia.Sp1
{
    class DeadManDuration
    {
        byte m_duration;

        /// <summary>
        /// <see cref="DeadManDuration">DeadManDuration</see> constructor. 
        /// </summary>
        /// <param name="x_buffer"><see cref="System.Array">Array</see>.</param>
        /// <exception cref="ArgumentNullException"/>
        public DeadManDuration(byte[] x_buffer)
        {
            if (x_buffer == null)
            {
                throw new ArgumentNullException(nameof(x_buffer));
            }

            // Only byte 1 is read, with no length check, so the buffer needs at least two bytes.
            m_duration = x_buffer[1];            
        }

        /// <summary>
        ///   Gets the duration.
        /// </summary>
        public byte Duration
        {
            get
            {
                return m_duration;
            }
        }
    }
}
