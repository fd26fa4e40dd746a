using System;

namespace Zenrolia.Robotics.Sp1
{
    /// <summary>
    /// Text-at-a-position frame (TEXTXY and TEXTXY_UTF8): byte 0 is the command, byte 1 the line,
    /// byte 2 the column (as in the cursor position frame), then the text up to the first zero byte.
    /// </summary>
    internal class TextXYFrame
    {
        /// <summary>
        /// Gets the line.
        /// </summary>
        public byte line { get; }

        /// <summary>
        /// Gets the column.
        /// </summary>
        public byte column { get; }

        /// <summary>
        /// Gets the bytes of the text, as sent.
        /// </summary>
        public byte[] text { get; }

        public TextXYFrame(byte[] buffer)
        {
            if (buffer == null)
            {
                throw new ArgumentNullException(nameof(buffer));
            }
            line = buffer[1];
            column = buffer[2];
            text = TextFrame.Read(buffer, 3);
        }

        /// <summary>
        /// The text read as the pendant's 8-bit characters (ISO-8859-1).
        /// </summary>
        public string sText
        {
            get { return TextFrame.Latin1.GetString(text); }
        }
    }
}
