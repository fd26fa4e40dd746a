using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Resolution.Implementation
{
	/// <summary>
	/// Wraps one resolved library: its name, and its type (whose fields are the library's data).
	/// </summary>
	internal class LibraryResolverResult : ILibraryResolverResult
	{
		public string Name =>
			Library.Name;

		public IValType Type =>
			Library.Type;

		public ValLibrary Library { get; }

		public LibraryResolverResult(ValLibrary library) =>
			Library = library;
	}
}
