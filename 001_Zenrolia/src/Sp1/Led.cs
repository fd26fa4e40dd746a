using System;

namespace Zenrolia.Sp1
{
    /// <summary>
    /// Contain the report of color, flash and light of a led in SP1
    /// </summary>
    [Serializable()]
    public class Led
    {
        /// <summary>
        /// name of the led
        /// </summary>
        private string m_name;
        /// <summary>
        /// define if the led will flash
        /// </summary>
        private bool m_flash;
        /// <summary>
        /// color of the led
        /// </summary>
        private LedColor m_color;
        /// <summary>
        /// on the led is on
        /// </summary>
        private bool m_on;

        #region event

        /// <summary>
        /// This event is raised when the led change
        /// </summary>
        public event EventHandler onChanged;
        /// <summary>
        /// This event is raise when the flash of the led change
        /// </summary>
        public event EventHandler flashChanged;
        #endregion

        /// <summary>
        /// Constructor of the led class
        /// </summary>
        /// <param name="x_name">the name of the led</param>
        public Led(string x_name)
        {
            if(x_name == null)
            {
                // The name is checked first so a led can never be built with a null name.
                throw new ArgumentNullException(Literal.Text_LedName);
            }
            //back up initial value
            m_name = x_name;

            //initial value fix
            m_color = LedColor.GREEN;
        }

        /// <summary>
        /// change the value of the led
        /// </summary>
        public void toggle()
        {
            // This goes through the on setter, so onChanged is still raised when a led is toggled.
            this.on = !m_on;
        }

        #region properties set/get


        /// <summary>
        /// get or set if the led is on
        /// </summary>
        public bool on
        {
            get
            {
                return m_on;
            }
            // The value is stored before the event is raised, so handlers that read on see the new
            // state. The event is raised even when the value has not changed.
            set
            {
                //no event raise
                if (onChanged == null)
                {
                    m_on = value;
                }
                else
                {
                    //back up
                    m_on = value;
                    //raise event
                    onChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// get or set if the led is flash
        /// </summary>
        public bool flash
        {
            get
            {
                return m_flash;
            }
            // The flag is stored before flashChanged is raised, and the event fires on every
            // assignment, including one that repeats the current value.
            set
            {
                //no event raise
                if (flashChanged == null)
                {
                    m_flash = value;
                }
                else
                {
                    //back up
                    m_flash = value;
                    //raise event
                    flashChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// get or set the color of the led
        /// </summary>
        public LedColor color
        {
            get
            {
                return m_color;
            }
            // Changing the color raises no event, so listeners are not told about a new color.
            set
            {
                m_color = value;
            }
        }
        /// <summary>
        /// get the name of the led
        /// </summary>
        public string name
        {
            get
            {
                return m_name;
            }
        }
        #endregion
    }
    
}
