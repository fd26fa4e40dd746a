using System;

namespace Zenrolia.Sp1
{
    class CursorAttributeCmd
    {
        CursorStatus m_value;

        /// <summary>
        /// <see cref="CursorAttributeCmd">CursorAttributeCmd</see> constructor. 
        /// </summary>
        /// <param name="x_buffer"><see cref="System.Array">Array</see>.</param>
        /// <exception cref="ArgumentNullException"/>
        public CursorAttributeCmd(byte[] x_buffer)
        {
            if (x_buffer == null)
            {
                throw new ArgumentNullException(nameof(x_buffer));
            }

            // The second byte is read without a length check, so the buffer needs at least two
            // bytes. Only 255 maps to 0x01. Every other value maps to 0.
            m_value = (CursorStatus)(x_buffer[1] == 255 ? 0x01 : 0x00);
        }

        /// <summary>
        ///   Gets the cursor's attributes.
        /// </summary>
        public CursorStatus Attributes
        {
            get
            {
                return m_value;
            }
        }
    }

}
