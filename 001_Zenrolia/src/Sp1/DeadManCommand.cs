namespace Zenrolia.Sp1
{
    /// <summary>
    /// deadMan command
    /// </summary>
    class DeadManCommand
    {
        bool bEvent;
        bool bPca;
        bool bOVP1;
        bool bOVP2;
        bool bDigitalInput;
        bool bKeyboard;

        public DeadManCommand(byte value)
        {
            // The byte constructor and ConvertValue read the flags at mirrored bit positions:
            // Event is 0x80 here but 0x01 in ConvertValue. The two must not be swapped.
            bEvent = (value & 0x80) > 0;
            bDigitalInput = (value & 0x10) > 0;
            bOVP2 = (value & 0x08) > 0;
            bOVP1 = (value & 0x04) > 0;
            bPca = (value & 0x02) > 0;
            bKeyboard = (value & 0x01) > 0;
        }
        
        public DeadManCommand()
        {
            bEvent = false;
            bKeyboard = false;
            bPca = false;
            bOVP1 = false;
            bOVP2 = false;
            bDigitalInput = false;
        }

        /// <summary>
        /// Overwrites every flag from the state byte. For example, 0x81 sets both Event and
        /// Keyboard.
        /// </summary>
        public void ConvertValue(byte state)
        {
            bEvent = (state & 0x01) > 0 ? true : false;
            bDigitalInput = (state & 0x08) > 0 ? true : false;
            bOVP2 = (state & 0x10) > 0 ? true : false;
            bOVP1 = (state & 0x20) > 0 ? true : false;
            bPca = (state & 0x40) > 0 ? true : false;
            bKeyboard = (state & 0x80) > 0 ? true : false;
        }

        /// <remarks>
        /// Indicates that a change of status has occurred on the inputs listed in DeadMan
        /// </remarks>
        public bool Event { get => bEvent; }

        public bool DigitalInput { get => bDigitalInput; }

        /// <remarks>
        /// Indicates overvoltage on analog output of digital board
        /// </remarks>
        public bool OVP2 { get => bOVP2; }

        /// <remarks>
        /// This bit set to 1 indicates overvoltage on analog output #1 of digital board
        /// </remarks>
        public bool OVP1 { get => bOVP1; }

        /// <remarks>
        /// Indicates that PCAEL* input from controller goes inactive after having been active previously.
        /// if Sp1 is out of synch with controller before power-up, this bit will be set to 0 at time of first communication
        /// </remarks>
        public bool Pca { get => bPca; }

        /// <remarks>
        /// indicates that controller has received at least one character from the keyboard.
        /// Is not reset to 0 until controller receives deadMan command from Sp1Peripheral
        /// </remarks>
        public bool Keyboard { get => bKeyboard; }
    }
}
