namespace Zenrolia.Robotics.Versions
{
    /// <summary>
    /// Result of an application conversion: OK when the converted application was copied to its
    /// destination, otherwise the output of the converter (empty when it did not run to the end).
    /// </summary>
    public sealed class ReplyConversion
    {
        /// <summary>The conversion succeeded.</summary>
        public static readonly ReplyConversion OK = new ReplyConversion(string.Empty);

        private readonly string m_output;

        public ReplyConversion(string output)
        {
            m_output = output ?? string.Empty;
        }

        /// <summary>What the converter printed when the conversion failed.</summary>
        public string output
        {
            get { return m_output; }
        }

        public bool success
        {
            get { return ReferenceEquals(this, OK); }
        }
    }
}
