using System;

namespace Zenrolia.Sp1
{
    /// <summary>
    /// Here x is documented as the line and y as the column. This is not the same as
    /// CursorPositionChangedEventArgs, where they are abscissa and ordinate.
    /// </summary>
    [Serializable]
    public class TextXYEventArgs : TextEventArgs
    {
        byte m_x;
        byte m_y;

        /// <summary>
        ///   <see cref="TextXYEventArgs">TextXYEventArgs</see> constructor.
        /// </summary>
        /// <param name="x_x">Line.</param>
        /// <param name="x_y">Column.</param>
        /// <param name="x_text">Text.</param>
        public TextXYEventArgs(byte x_x, byte x_y, string x_text) : base(x_text)
        {
            m_x = x_x;
            m_y = x_y;
        }

        /// <summary>
        ///   Gets the line.
        /// </summary>
        /// <seealso cref="text"/>
        public byte x
        {
            get
            {
                return m_x;
            }
        }

        /// <summary>
        ///   Gets the column.
        /// </summary>
        /// <seealso cref="text"/>
        public byte y
        {
            get
            {
                return m_y;
            }
        }
    }
}
