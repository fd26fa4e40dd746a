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
        public PcCommand command
        {
            get               
            {return (PcCommand)buffer[0];}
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
        
        public LedFrame led
        {
            get
            {
                return new LedFrame(buffer);
            }
        }
        
        public BellFrame bell
        {
            get            
            {
                return new BellFrame(buffer);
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
        
        public CursorAttributesFrame cursorAttributes
        {
            get
            {
                return new CursorAttributesFrame(buffer);
            }
        }    
        
        public CursorPositionFrame cursorPosition
        {
            get
            {
                return new CursorPositionFrame(buffer);
            }
        }    
              
        public StatusFrame status
        {
            get
            {         
                return new StatusFrame(buffer);
            }
        }                                   
    }
