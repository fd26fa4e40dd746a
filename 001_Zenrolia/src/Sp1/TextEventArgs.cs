using System;

namespace Zenrolia.Sp1
{
    /// <summary>
    /// The text is stored as given and may be null.
    /// </summary>
    [Serializable]
    public class TextEventArgs : EventArgs
    {
        string m_text;

        /// <summary>
        ///   <see cref="TextEventArgs">TextEventArgs</see> constructor.
        /// </summary>
        /// <param name="x_text">Text.</param>
        public TextEventArgs(string x_text)
        {
            m_text = x_text;
        }

        /// <summary>
        ///   Gets the text.
        /// </summary>
        public string text
        {
            get
            {
                return m_text;
            }
        }
    }
}
