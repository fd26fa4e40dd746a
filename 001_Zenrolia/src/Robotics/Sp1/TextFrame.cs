using System;
using System.Text;

namespace Zenrolia.Robotics.Sp1
{
    /// <summary>
    /// Text frame (TEXT and TEXT_UTF8): byte 0 is the command, the text runs from byte 1 up to the
    /// first zero byte or the end of the buffer.
    /// </summary>
    internal class TextFrame
    {
        private byte[] text;

        public TextFrame(byte[] buffer)
        {
            if (buffer == null)
            {
                throw new ArgumentNullException(nameof(buffer));
            }
            text = Read(buffer, 1);
        }

        /// <summary>
        /// Bytes of the text, as sent.
        /// </summary>
        public byte[] Text
        {
            get { return text; }
        }

        /// <summary>
        /// The text read as the pendant's 8-bit characters (ISO-8859-1).
        /// </summary>
        public string SText
        {
            get { return Latin1.GetString(text); }
        }

        internal static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

        /// <summary>
        /// Copies the bytes from start up to the first zero byte or the end of the buffer.
        /// </summary>
        internal static byte[] Read(byte[] buffer, int start)
        {
            int end = start;
            while (end < buffer.Length && buffer[end] != 0)
            {
                end++;
            }
            byte[] ret = new byte[Math.Max(0, end - start)];
            Array.Copy(buffer, start, ret, 0, ret.Length);
            return ret;
        }
    }
}
