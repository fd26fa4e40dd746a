// Part of the working replacement of the editor library (parser framework), written from 002's calls.
namespace ActiproSoftware.Text.Parsing.LLParser
{
    /// <summary>The result of an LL parse: the syntax tree, and (as an error provider) the errors and the parsed snapshot.</summary>
    public interface ILLParseData : IParseData, IParseErrorProvider
    {
        /// <summary>The root of the syntax tree; null if the parse built none.</summary>
        IAstNode Ast { get; }
    }
}
