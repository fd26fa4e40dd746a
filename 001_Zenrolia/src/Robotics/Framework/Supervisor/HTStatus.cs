using System;

namespace Zenrolia.Robotics.Framework.Supervisor
{
    /// <summary>
    /// Terminal status decoded from one message: bytes 1 to 6 are status bytes, byte 7 is the
    /// combined flag byte.
    /// </summary>
    internal class HTStatus
    {
        private const int AllByteIndex = 7;
        private byte[] status;
        private Zenrolia.Sp1.DeadManCommand bits;
        private byte all;

        public HTStatus(byte[] a)
        {
            if (a == null)
            {
                throw new ArgumentNullException(lx.com(9818));
            }
            byte[] o = new byte[6];
            status = o;
            // Copies at most six bytes and fewer when the message is short, leaving the rest zero.
            for (int i = 0; i < Math.Min(status.Length, a.Length - 1); i++)
            {
                status[i] = a[i + 1];
            }

            // Reads byte 7 directly, so a message shorter than eight bytes throws here.
            bits = new Zenrolia.Sp1.DeadManCommand(a[7]);
            all = a[7];
        }

        public HTStatus()
        {
            status = new byte[]
            {
            0,
            0,
            0,
            0,
            0,
            0
            };
            bits = new Zenrolia.Sp1.DeadManCommand();
            all = 0;
        }

        public byte[] Status
        {
            get
            {
                return status;
            }
        }

        public byte All
        {
            get
            {
                return all;
            }
            set
            {
                // Keeps the flag bits in step with the combined byte; setting the field alone
                // would leave them stale.
                all = value;
                bits.ConvertValue(value);
            }
        }

        public Zenrolia.Sp1.DeadManCommand Bits
        {
            get
            {
                return bits;
            }
        }
    }
}
