// Part of the working replacement of the editor library (parser framework), written from 002's calls.
namespace ActiproSoftware.Text.Parsing
{
    /// <summary>Parses the text of a request; a language registers one as its parser service.</summary>
    public interface IParser
    {
        IParseData Parse(IParseRequest request);
    }
}
