using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Resolution.Implementation
{
	/// <summary>
	/// Wraps one resolved function (of the language or of a library): its name, and its return type.
	/// </summary>
	internal class FunctionResolverResult : IFunctionResolverResult
	{
		public string Name =>
			Function.Name;

		public IValType Type =>
			Function.ReturnType;

		public IValFunction Function { get; }

		public FunctionResolverResult(IValFunction function) =>
			Function = function;
	}
}
