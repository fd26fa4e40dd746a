namespace Zenrolia.Robotics.Language
{
	/// <summary>
	/// Texts of the prototype formatters. They are not in the tree: each returns its own name as a
	/// placeholder.
	/// </summary>
	internal static class Builder
	{
		internal static class Message
		{
			public const string Language_E_FormatException = nameof(Language_E_FormatException);
			public const string Language_E_MissingLibraryName = nameof(Language_E_MissingLibraryName);
		}
	}
}
