using System;

namespace Zenrolia.Sp1
{
    /// <summary>
    /// Both coordinates are bytes, so each is limited to 0 to 255.
    /// </summary>
    [Serializable]
    public class CursorPositionChangedEventArgs : EventArgs
    {
        byte m_x;
        byte m_y;

        /// <summary>
        /// <see cref="CursorPositionChangedEventArgs">CursorPositionChangedEventArgs</see>
        /// constructor.
        /// </summary>
        /// <param name="x_x">Abscissa.</param>
        /// <param name="x_y">Ordinate.</param>
        public CursorPositionChangedEventArgs(byte x_x, byte x_y)
        {
            m_x = x_x;
            m_y = x_y;
        }

        /// <summary>
        /// Gets the abscissa.
        /// </summary>
        public byte x
        {
            get
            {
                return m_x;
            }
        }

        /// <summary>
        /// Gets the ordinate.
        /// </summary>
        public byte y
        {
            get
            {
                return m_y;
            }
        }
    }
}
