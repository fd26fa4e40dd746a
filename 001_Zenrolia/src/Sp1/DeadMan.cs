namespace Zenrolia.Sp1// Sp1 - MX+ Communication Protocol
{
    /// <summary>
    /// Holds the dead-man and mode switch states, packed into one status byte.
    /// </summary>
    class DeadMan
    {
        bool bManuFast;
        bool bManuSlow;
        bool bDeadMan;
        bool bCompLocal;
        bool bCompRemote;
        bool bPowerButton;
        bool bParking;

        public byte all
        {
            get
            {
                // Bit 0x01 is always 0. For example, the dead-man switch pressed with parking set
                // gives 0x82.
                return (byte)((bDeadMan ? 0x02 : 0x00)
                + (bManuFast ? 0x04 : 0x00)
                + (bManuSlow ? 0x08 : 0x00)
                + (bCompLocal ? 0x10 : 0x00)
                + (bCompRemote ? 0x20 : 0x00)
                + (bPowerButton ? 0x40 : 0x00)
                + (bParking ? 0x80 : 0x00));
            }
        }

        public bool compRemote
        {
            get => bCompRemote;
            set => bCompRemote = value;
        }

        public bool compLocal
        {
            get => bCompLocal;
            set => bCompLocal = value;
        }

        public bool manuFast
        {
            get => bManuFast;
            set => bManuFast = value;
        }

        public bool manuSlow
        {
            get => bManuSlow;
            set => bManuSlow = value;
        }

        public bool deadMan
        {
            get => bDeadMan;
            set => bDeadMan = value;
        }

        public bool parking
        {
            get => bParking;
            set => bParking = value;
        }

        public bool powerButton
        {
            get => bPowerButton;
            set => bPowerButton = value;
        }
    }
}
