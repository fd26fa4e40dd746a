namespace Zenrolia.Robotics.Language
{
	/// <summary>
	/// Texts of the program containers. They are not in the tree: each returns its own name as a
	/// placeholder.
	/// </summary>
	internal static class LanguageString
	{
		public const string LS_CANT_SAVE_PROGRAM_INVALID_CONTEXT = nameof(LS_CANT_SAVE_PROGRAM_INVALID_CONTEXT);
	}
}
