namespace Zenrolia.Robotics.Language.Serialization
{
	/// <summary>
	/// File format for PGX file.
	/// </summary>
    public enum ProgramFormat
	{
		/// <summary>
		/// Program formats.
		/// </summary>
		VERSION0,
		VERSION1,
	}
}
