namespace Zenrolia.Robotics
{
	/// <summary>
	/// Selects an application-data folder by scope.
	/// </summary>
	public enum SrsAppDataPath
	{
		CmnAllUsers,
		CmnCurrentUser,
		SrsAllUsers,
		SrsCurrentUser,
		SrsCommonFiles,
		SrsCommonFilesVersioning
	}
}
