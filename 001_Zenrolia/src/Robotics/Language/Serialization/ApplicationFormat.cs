namespace Zenrolia.Robotics.Language.Serialization
{
    /// <summary>
    /// Application file formats in order of version.
    /// </summary>
    public enum ApplicationFormat
	{
		VERSION0,
		VERSION1,
        VERSION2,
	}
}
