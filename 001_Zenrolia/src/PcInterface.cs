using Zenrolia.Sp1;
using Zenrolia.Robotics.Framework.Supervisor;
using Zenrolia.Robotics.Sp1;

/// <summary>
/// Holds the raw byte buffer exchanged with the PC; every frame property below wraps this same
/// array, so the frames all read and write one shared block of bytes.
/// </summary>
internal class PcInterface
    {
        //-----------------------------------------------
        //   STRUCT PC-INTERFACE
        //-----------------------------------------------
        private const int BufferSize = 300;        //wBufferSize
        public byte[] buffer;
        public PcInterface()
        {
            // The array is two bytes longer than BufferSize, 302 bytes for a size of 300.
            buffer = new byte[300+2];
        }
        
        /// <summary>
        /// The command is read from byte 0 of the buffer, so it reflects whatever was last written
        /// there.
        /// </summary>
        public ByteCode command
        {
            get               
            {return (ByteCode)buffer[0];}
        }

        public TimeoutFrame timeout
        {
            get
            {
                // A new frame object is built on each read, but it is given the same buffer array
                // rather than a separate one.
                return new TimeoutFrame(buffer);
            }
        }
        
        public HTLed led
        {
            get
            {
                return new HTLed(buffer);
            }
        }
        
        public DeadManDuration bell
        {
            get            
            {
                return new DeadManDuration(buffer);
            }
        }
        
        public TextFrame text
        {
            get
            {
                return new TextFrame(buffer);
            }
        }
        
        public TextXYFrame textXY
        {
            get
            {
                return new TextXYFrame(buffer);
            }
        }
        
        public TextAttributesFrame textAttributes
        {
            get
            {
                return new TextAttributesFrame(buffer);
            }
        }
        
        public CursorAttributeCmd cursorAttributes
        {
            get
            {
                return new CursorAttributeCmd(buffer);
            }
        }    
        
        public CursorStatusCmd cursorPosition
        {
            get
            {
                return new CursorStatusCmd(buffer);
            }
        }    
              
        public HTStatus status
        {
            get
            {         
                return new HTStatus(buffer);
            }
        }                                   
    }
