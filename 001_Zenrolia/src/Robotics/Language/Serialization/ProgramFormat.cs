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
		/// <summary>
		/// The format that VALLanguageHelper creates for application formats 0 and 1.
		/// </summary>
		FinalVersion = VERSION0,
	}
}
