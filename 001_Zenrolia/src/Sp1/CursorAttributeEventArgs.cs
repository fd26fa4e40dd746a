using System;

namespace Zenrolia.Sp1
{
    /// <summary>
    /// Carries the cursor attribute that was decoded for this event.
    /// </summary>
    [Serializable]
    public class CursorAttributeEventArgs : EventArgs
    {
        CursorStatus m_attribute;

        /// <summary>
        /// <see cref="CursorAttributeEventArgs">CursorAttributeEventArgs</see> constructor.
        /// </summary>
        /// <param name="x_attribute">Cursor's attributes.</param>
        public CursorAttributeEventArgs(CursorStatus x_attribute)
        {
            m_attribute = x_attribute;
        }

        /// <summary>
        ///   Gets the cursor attributes.
        /// </summary>
        public CursorStatus attribute
        {
            get
            {
                return m_attribute;
            }
        }
    }
}
