using System;

namespace Zenrolia.Sp1
{
    class CursorStatusCmd
    {
        byte m_line;
        byte m_column;

        /// <summary>
        /// <see cref="CursorStatusCmd">CursorStatusCmd</see> constructor. 
        /// </summary>
        /// <param name="x_buffer"><see cref="System.Array">Array</see>.</param>
        /// <exception cref="ArgumentNullException" />
        /// <exception cref="ArgumentOutOfRangeException" />
        public CursorStatusCmd(byte[] x_buffer)
        {
            // The buffer needs at least three bytes. Byte 0 is skipped, byte 1 is the line and
            // byte 2 is the column.
            if (x_buffer == null)
            {
                throw new ArgumentNullException(nameof(x_buffer));
            }

            if (x_buffer.Length < 3)
            {
                throw new ArgumentOutOfRangeException(nameof(x_buffer));
            }

            m_line = x_buffer[1];
            m_column = x_buffer[2];
        }

        /// <summary>
        ///   Gets the cursor's line.
        /// </summary>
        public byte Line
        {
            get
            {
                return m_line;
            }
        }

        /// <summary>
        ///   Gets the cursor's column.
        /// </summary>
        public byte Column
        {
            get
            {
                return m_column;
            }
        }
    }
}
