using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Resolution.Implementation
{
	/// <summary>
	/// Wraps one resolved program: its name, and its return type.
	/// </summary>
	internal class ProgramResolverResult : IProgramResolverResult
	{
		public string Name =>
			Program.Name;

		public IValType Type =>
			Program.ReturnType;

		public ValProgram Program { get; }

		public ProgramResolverResult(ValProgram program) =>
			Program = program;
	}
}
