using System;
using Zenrolia.Sp1;

namespace Zenrolia.Robotics.Sp1
{
    /// <summary>
    /// Text attributes frame: byte 0 is the command, byte 1 the video mode of the text that follows.
    /// </summary>
    internal class TextAttributesFrame
    {
        /// <summary>
        /// Gets the video mode.
        /// </summary>
        public VideoMode attributes { get; }

        public TextAttributesFrame(byte[] buffer)
        {
            if (buffer == null)
            {
                throw new ArgumentNullException(nameof(buffer));
            }
            attributes = (VideoMode)buffer[1];
        }
    }
}
