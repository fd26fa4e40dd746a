// Part of the working replacement of the editor library (parser framework), written from 002's calls.
namespace ActiproSoftware.Text.Parsing.LLParser
{
    /// <summary>What an error handler tells the parser to do next (see <see cref="ParserErrorResults"/>).</summary>
    public interface IParserErrorResult
    {
    }
}
