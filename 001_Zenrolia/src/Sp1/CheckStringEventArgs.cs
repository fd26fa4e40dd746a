using System;

namespace Zenrolia.Sp1
{
    /// <summary>
    /// The index is not set by the constructor. It stays 0 until a caller assigns it.
    /// </summary>
    [Serializable]
    public class CheckStringEventArgs : EventArgs
    {
        string m_text;
        int m_index;

        /// <summary>
        /// <see cref="CheckStringEventArgs">CheckStringEventArgs</see> constructor.
        /// </summary>
        /// <param name="x_text">Result.</param>
        public CheckStringEventArgs(string x_text)
        {
            m_text = x_text;
        }

        /// <summary>
        ///   Gets or sets the index.
        /// </summary>
        public int index
        {
            get
            {
                return m_index;
            }
            set
            {
                m_index = value;
            }
        }

        /// <summary>
        ///   Gets the result.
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
