// Part of the working replacement of the editor library (parser framework), written from 002's calls.
namespace ActiproSoftware.Text.Parsing
{
    /// <summary>The result of a parse, which a document keeps as its parse data.</summary>
    public interface IParseData
    {
    }
}
