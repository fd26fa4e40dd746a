namespace Zenrolia.Logger
{
	/// <summary>
	/// EMPTY marks an entry that carries no severity.
	/// </summary>
	public enum SeverityType
	{
        ERROR,
        WARNING,
        MESSAGE,
        EMPTY,
	}
}
