namespace Zenrolia.Robotics.Diagnostics
{
	/// <summary>
	/// Trace source names; changing a string breaks any trace configuration that refers to it.
	/// </summary>
	public static class TraceNames
	{
        public const string Performance = "Perf";
        public const string ValApplicationFactory = "ValApplicationFactory";
        public const string RestService = "RestService";
        public const string FtpFileManager = "FtpFileManager";
        /// <summary>
        /// Separate source so verbose FTP tracing can be switched on without the rest.
        /// </summary>
        public const string FtpFileManagerVerbose = "FtpFileManager.Verbose";
    }
}
