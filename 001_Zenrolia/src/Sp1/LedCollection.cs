/*
 * Maps each HT414_LED value to one Led object, all created once in the constructor, and lets
 * callers look up or enumerate them. A System.Timers.Timer fires every 500 ms and toggles every
 * Led whose flash flag is set, so flashing needs no work from callers. The timer raises Elapsed on
 * a thread-pool thread, so tick can run at the same time as caller code that reads or changes the
 * leds. Dispose stops and releases the timer, after which no led toggles again.
 */
using System;
using System.Collections.Generic;
using System.Timers;

namespace Zenrolia.Sp1
{
    /// <summary>
    /// This class represents a collection of leds for Sp1.
    /// </summary>
    public class LedCollection : IEnumerable<Led>, IDisposable
    {
        /// <summary>
        /// The leds.
        /// </summary>
        private Dictionary<HT414_LED, Led> m_leds;
        /// <summary>
        /// The timer.
        /// </summary>
        private Timer m_timer;
        /// <summary>
        /// Determines if the leds are disposed.
        /// </summary>
        private bool m_disposed;

        /// <summary>
        /// Initializes and instance of a Led collection.
        /// </summary>
        internal LedCollection()
        {
            //Populate the dictionary with leds.
            m_leds = new Dictionary<HT414_LED, Led>();
            // Dictionary.Add throws ArgumentException on a repeated key, so each enum value may
            // appear only once in this list.
            m_leds.Add(HT414_LED.WM_REMOTE, new Led(lx.com(10257)));
            m_leds.Add(HT414_LED.WM_LOCAL, new Led(lx.com(10248)));
            m_leds.Add(HT414_LED.WM_MANUAL, new Led(lx.com(10240)));
            m_leds.Add(HT414_LED.WM_TEST, new Led(lx.com(11259)));
            m_leds.Add(HT414_LED.JOINT, new Led(lx.com(11248)));
            m_leds.Add(HT414_LED.WORLD, new Led(lx.com(11243)));
            m_leds.Add(HT414_LED.TOOL, new Led(lx.com(11234)));
            m_leds.Add(HT414_LED.USER, new Led(lx.com(11226)));
            m_leds.Add(HT414_LED.MINI_JOG, new Led(lx.com(11213)));
            m_leds.Add(HT414_LED.LED_1, new Led(lx.com(11205)));
            m_leds.Add(HT414_LED.LED_2, new Led(lx.com(11206)));
            m_leds.Add(HT414_LED.LED_3, new Led(lx.com(11203)));
            m_leds.Add(HT414_LED.LED_4, new Led(lx.com(11196)));
            m_leds.Add(HT414_LED.LED_5, new Led(lx.com(11193)));
            m_leds.Add(HT414_LED.LED_6, new Led(lx.com(11194)));
            m_leds.Add(HT414_LED.RUN_HOLD, new Led(lx.com(11191)));
            m_leds.Add(HT414_LED.POWER, new Led(lx.com(11182)));
            m_leds.Add(HT414_LED.RUN, new Led(lx.com(11172)));
            m_leds.Add(HT414_LED.NUM, new Led(lx.com(11168)));

            //Start a timer for flashing leds.
            m_timer = new Timer();
            // The anonymous delegate ignores the sender and event arguments and only calls tick.
            m_timer.Elapsed += delegate { tick(); };
            // Each flashing led changes state once per tick, so one full on-and-off cycle takes 2
            // × 500 = 1000 ms.
            m_timer.Interval = 500;
            // AutoReset defaults to true, so the timer keeps firing until Dispose stops it.
            m_timer.Start();
        }

        /// <summary>
        /// Disposes of the object.
        /// </summary>
        ~LedCollection()
        {
            // Passes false so the timer is left alone, since during finalization it may already
            // have been finalized itself.
            Dispose(false);
        }

        /// <summary>
        /// Disposes of the object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Runs after cleanup so the finalizer does not call Dispose again for an object that
            // is already disposed.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes of the object.
        /// </summary>
        /// <param name="x_disposing">Should veriables be set to null</param>
        protected virtual void Dispose(bool x_disposing)
        {
            // Makes repeated calls do nothing after the first; m_timer is null by then and would
            // otherwise throw.
            if (!m_disposed)
            {
                if (x_disposing)
                {
                    m_timer.Stop();
                    m_timer.Dispose();
                    m_timer = null;
                }
            }
            m_disposed = true;
        }

        /// <summary>
        /// Indexed array of all leds
        /// </summary>
        /// <param name="x_id">Led to return</param>
        /// <returns>The led</returns>
        public Led this[HT414_LED x_id]
        {
            get
            {
                // Throws KeyNotFoundException for any HT414_LED value not added in the
                // constructor.
                return m_leds[x_id];
            }
        }

        /// <summary>
        /// Called when the timer interval has elapsed.
        /// </summary>
        private void tick()
        {
            foreach (Led l_led in m_leds.Values)
            {
                // Leds without flash set are never touched here, so they keep whatever state
                // callers gave them.
                if (l_led.flash)
                    l_led.toggle();
            }
        }

        /// <summary>
        /// Gets an enumeration of leds.
        /// </summary>
        /// <returns>Collection of leds</returns>
        public IEnumerator<Led> GetEnumerator()
        {
            // Dictionary order is not guaranteed, so callers must not rely on the order of the
            // leds.
            return m_leds.Values.GetEnumerator();
        }

        /// <summary>
        /// Gets an enumeration of leds.
        /// </summary>
        /// <returns>Collection of leds</returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return m_leds.Values.GetEnumerator();
        }
    }
}
