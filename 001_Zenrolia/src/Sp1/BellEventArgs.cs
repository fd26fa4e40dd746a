using System;

namespace Zenrolia.Sp1
{
    /// <summary>
    /// Duration counts units of 100 ms, so 10 means one second and the maximum is 25.5 seconds.
    /// </summary>
    [Serializable]
    public class BellEventArgs : EventArgs
    {
        byte m_duration;

        /// <summary>
        ///   <see cref="BellEventArgs">BellEventArgs</see> constructor.
        /// </summary>
        /// <param name="x_duration">Number of 100 milliseconds.</param>
        public BellEventArgs(byte x_duration)
        {
            m_duration = x_duration;
        }

        /// <summary>
        ///   Gets duration in number of 100 milliseconds.
        /// </summary>
        public byte duration
        {
            get
            {
                return m_duration;
            }
        }
    }
}
