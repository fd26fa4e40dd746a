using System;

namespace Zenrolia.Robotics.Framework.Supervisor {
    /// <summary>
    /// Indicator lamp state decoded from one terminal message: byte 0 selects action and colour,
    /// byte 1 is the lamp id.
    /// </summary>
    internal class HTLed {
        private byte ledId;
        private LedAction action;
        private LedColor color;

        public HTLed(byte[] a) {
            if (a == null) {
                throw new ArgumentNullException(lx.com(9821));
            }
            ledId = a[1];
            // Codes 42 and 43 mean On, 37 and 38 mean Blink, any other code means Off.
            action = (LedAction)((a[0] == 43 || a[0] == 42) ? 2151 : ((a[0] == 37 || a[0] == 38) ? 289 : 855));
            // Only codes 43 and 37 give Red; every other code, including Off codes, gives Green.
            color = (LedColor)((a[0] == 43 || a[0] == 37) ? 855 : 2328);
        }

        public Zenrolia.Sp1.HT414_LED id {
            get {
                return (Zenrolia.Sp1.HT414_LED)ledId;
            }
        }

        public LedAction actionLed {
            get {
                return action;
            }
        }

        public LedColor colorLed {
            get {
                return color;
            }
        }

        public enum LedColor {
            Red = 855,
            Green = 2328,
        }

        public enum LedAction {
            On = 2151,
            Blink = 289,
            Off = 855,
        }
    }
}
