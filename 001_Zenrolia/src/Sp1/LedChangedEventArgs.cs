using System;

namespace Zenrolia.Sp1
{
    /// <summary>
    /// Names the LED whose state changed.
    /// </summary>
    [Serializable]
    public class LedChangedEventArgs : EventArgs
    {
        Led m_led;

        /// <summary>
        /// <see cref="LedChangedEventArgs">LedChangedEventArgs</see>
        /// constructor.
        /// </summary>
        /// <param name="x_led">Led that changed.</param>
        public LedChangedEventArgs(Led x_led)
        {
            m_led = x_led;
        }

        /// <summary>
        ///   Gets the led that changed.
        /// </summary>
        public Led led
        {
            get
            {
                return m_led;
            }
        }
    }
}
