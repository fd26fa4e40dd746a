using System;

namespace Zenrolia.Sp1
{
    /// <summary>
    /// The attribute is a VideoMode, which covers both text colour and background.
    /// </summary>
    [Serializable]
    public class TextAttributeEventArgs : EventArgs
    {
        VideoMode m_attribute;

        /// <summary>
        /// <see cref="TextAttributeEventArgs">TextAttributeEventArgs</see> constructor.
        /// </summary>
        /// <param name="x_attribute">Text color and background.</param>
        public TextAttributeEventArgs(VideoMode x_attribute)
        {
            m_attribute = x_attribute;
        }

        /// <summary>
        ///   Gets the text color and background.
        /// </summary>
        public VideoMode attribute
        {
            get
            {
                return m_attribute;
            }
        }
    }
}
