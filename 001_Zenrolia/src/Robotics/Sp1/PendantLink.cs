/*
 * The link between HT414Protocol and the controller's remote-pendant TCP service (the name is the one
 * HT414Protocol calls it by).
 * Login: lines ending in "\n", UTF-8 (WriteLine sends one, ReadLine reads one).
 * After login (StartReading): frames both ways, each two bytes of length N (big-endian, 1..300) followed by the N
 * first bytes of a PcInterface buffer, the command (ByteCode) in byte 0 and its data after it, read by
 * the frame classes PcInterface hands out. The meaning of each ByteCode is not in the code; the mapping
 * below is this project's own, and stubs/PendantServer follows it.
 *   from the service: 43 '+' / 42 '*' led on red / green, 37 '%' / 38 '&' led flashing red / green,
 *     45 '-' led off (byte 1: led), 7 bell (byte 1: duration), 67 'C' clear screen, 84 'T' text,
 *     116 't' UTF-8 text (byte 1.. text), 90 'Z' text at, 122 'z' UTF-8 text at (byte 1 line,
 *     byte 2 column, byte 3.. text), 97 'a' text attributes (byte 1: VideoMode), 111 'o' cursor
 *     attributes (byte 1: 255 shows), 103 'g' cursor position (byte 1 line, byte 2 column), 35 '#' reset,
 *     100 'd' disconnect, 74 'J' timeout (byte 1: 100 ms units, 0 none), 83 'S' status request,
 *     72 'H' string to check (byte 1.. text); texts end at the first zero byte or the frame's end.
 *   to the service: 40 '(' key down, 41 ')' key up (byte 1: HT414_KEY), 83 'S' status (byte 1: the
 *     switches, DeadMan.all; byte 2: dummy plug 1/0), 72 'H' check result (bytes 1-2: index, big-endian).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Zenrolia.Sp1;

namespace Zenrolia.Robotics.Sp1
{
    /// <summary>
    /// Link to the remote-pendant service: login lines, then frames read on a thread of its own and
    /// handed on as commands; key and switch states go back.
    /// </summary>
    internal class PendantLink : IDisposable
    {
        /// <summary>
        /// Raised on the link's thread for each command the service sends.
        /// </summary>
        public event EventHandler<CommandReceivedEventArgs> CommandReceived;

        /// <summary>
        /// Raised on the link's thread when the service asks for a string to be checked; the handler
        /// sets the index that goes back.
        /// </summary>
        public event EventHandler<CheckStringEventArgs> CheckString;

        private const int MaxFrameLength = 300;
        private readonly NetworkStream stream;
        private readonly string address;
        private readonly ushort port;
        private readonly bool background;
        private readonly object writeLock = new object();
        private Thread reader;
        private volatile bool running;

        /// <param name="stream">Stream of the connected service.</param>
        /// <param name="address">Address of the service.</param>
        /// <param name="port">Port of the service.</param>
        /// <param name="backgroundCommunication">Whether the reading thread is a background thread.</param>
        public PendantLink(NetworkStream stream, string address, ushort port, bool backgroundCommunication)
        {
            this.stream = stream ?? throw new ArgumentNullException(nameof(stream));
            this.address = address;
            this.port = port;
            background = backgroundCommunication;
        }

        /// <summary>
        /// Gets the switch states (dead man, mode, parking, power) sent with each status.
        /// </summary>
        public DeadMan GetDin { get; } = new DeadMan();

        /// <summary>
        /// Gets or sets the dummy plug state sent with each status.
        /// </summary>
        public bool DummyPlug { get; set; }

        /// <summary>
        /// Sends a key press.
        /// </summary>
        public void KeyDown(HT414_KEY key)
        {
            Send(ByteCode.Code40, (byte)key);
        }

        /// <summary>
        /// Sends a key release.
        /// </summary>
        public void KeyUp(HT414_KEY key)
        {
            Send(ByteCode.Code41, (byte)key);
        }

        /// <summary>
        /// Sends one line.
        /// </summary>
        public void WriteLine(string line)
        {
            byte[] data = Encoding.UTF8.GetBytes(line + "\n");
            lock (writeLock)
            {
                stream.Write(data, 0, data.Length);
            }
        }

        /// <summary>
        /// Reads one line; null when the service closed the connection first.
        /// </summary>
        /// <exception cref="IOException"/>
        public string ReadLine()
        {
            List<byte> line = new List<byte>();
            int b;
            while ((b = stream.ReadByte()) != '\n')
            {
                if (b < 0)
                {
                    if (line.Count == 0)
                    {
                        return null;
                    }
                    break;
                }
                line.Add((byte)b);
            }
            return Encoding.UTF8.GetString(line.ToArray()).TrimEnd('\r');
        }

        /// <summary>
        /// Starts reading frames.
        /// </summary>
        public void StartReading()
        {
            running = true;
            reader = new Thread(Run) { IsBackground = background, Name = "Sp1 " + address + ":" + port };
            reader.Start();
        }

        /// <summary>
        /// Stops handing on frames.
        /// </summary>
        public void StopReading()
        {
            running = false;
        }

        public void Dispose()
        {
            running = false;
            stream.Close();
        }

        private void Run()
        {
            PcInterface frame = new PcInterface();
            try
            {
                while (running && Read(frame.buffer))
                {
                    if (running)
                    {
                        Dispatch(frame);
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }

            // the service closed the link, or it fell silent past its timeout
            if (running)
            {
                running = false;
                Raise(Command.DISCONNECT, null);
            }
        }

        private void Dispatch(PcInterface frame)
        {
            switch (frame.command)
            {
                case ByteCode.Code43:
                case ByteCode.Code42:
                case ByteCode.Code37:
                case ByteCode.Code38:
                case ByteCode.Code45: Raise(Command.LED, frame.led); break;
                case ByteCode.Code7: Raise(Command.BELL, frame.bell); break;
                case ByteCode.Code67: Raise(Command.CLS, null); break;
                case ByteCode.Code84: Raise(Command.TEXT, frame.text); break;
                case ByteCode.Code116: Raise(Command.TEXT_UTF8, frame.text); break;
                case ByteCode.Code90: Raise(Command.TEXTXY, frame.textXY); break;
                case ByteCode.Code122: Raise(Command.TEXTXY_UTF8, frame.textXY); break;
                case ByteCode.Code97: Raise(Command.TEXT_ATTRIBUTES, frame.textAttributes); break;
                case ByteCode.Code111: Raise(Command.CURSOR_ATTRIBUTES, frame.cursorAttributes); break;
                case ByteCode.Code103: Raise(Command.CURSOR_POSITION, frame.cursorPosition); break;
                case ByteCode.Code35: Raise(Command.RESET, null); break;
                case ByteCode.Code100: running = false; Raise(Command.DISCONNECT, null); break;
                case ByteCode.Code74:
                    {
                        byte timeout = frame.timeout.Timeout;
                        stream.ReadTimeout = timeout == 0 ? Timeout.Infinite : timeout * 100;
                    }
                    break;
                case ByteCode.Code83: Send(ByteCode.Code83, GetDin.all, (byte)(DummyPlug ? 1 : 0)); break;
                case ByteCode.Code72:
                    {
                        CheckStringEventArgs args = new CheckStringEventArgs(frame.text.SText);
                        CheckString?.Invoke(this, args);
                        Send(ByteCode.Code72, (byte)(args.index >> 8), (byte)args.index);
                    }
                    break;
            }
        }

        private void Raise(Command command, object data)
        {
            CommandReceived?.Invoke(this, new CommandReceivedEventArgs(command, data));
        }

        /// <summary>
        /// Reads one frame into the buffer, zeroed first; false when the service closed the connection.
        /// </summary>
        private bool Read(byte[] buffer)
        {
            Array.Clear(buffer, 0, buffer.Length);
            byte[] header = new byte[2];
            if (!ReadExactly(header, 2))
            {
                return false;
            }
            int length = (header[0] << 8) | header[1];
            if (length < 1 || length > MaxFrameLength)
            {
                throw new IOException("Sp1 frame length out of range: " + length);
            }
            return ReadExactly(buffer, length);
        }

        private bool ReadExactly(byte[] buffer, int count)
        {
            for (int done = 0, n; done < count; done += n)
            {
                n = stream.Read(buffer, done, count - done);
                if (n == 0)
                {
                    return false;
                }
            }
            return true;
        }

        private void Send(ByteCode command, params byte[] data)
        {
            byte[] frame = new byte[3 + data.Length];
            int length = 1 + data.Length;
            frame[0] = (byte)(length >> 8);
            frame[1] = (byte)length;
            frame[2] = (byte)command;
            data.CopyTo(frame, 3);
            lock (writeLock)
            {
                stream.Write(frame, 0, frame.Length);
            }
        }
    }
}
