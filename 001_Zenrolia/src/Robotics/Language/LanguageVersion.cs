namespace Zenrolia.Robotics.Language
{
	/// <summary>
	/// NONE means no version has been detected.
	/// </summary>
	public enum LanguageVersion
	{
        NONE,
        V1,
        V2, // VAL 3 version 1
        V3, // VAL 3 version 2
        V4,
	}
}
