namespace Zenrolia.Robotics.Language
{
	/// <summary>
	/// Visibility of a member.
	/// </summary>
	public enum Access
	{
        PRIVATE,
        PUBLIC
	}
}
