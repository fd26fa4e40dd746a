// Part of the working replacement of the editor library (parser framework), written from 002's calls.
namespace ActiproSoftware.Text.Parsing
{
    /// <summary>An object told of the result of a parse made for it.</summary>
    public interface IParseTarget
    {
        void NotifyParseComplete(IParseRequest request, IParseData parseData);
    }
}
