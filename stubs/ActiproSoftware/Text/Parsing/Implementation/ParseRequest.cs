// Part of the working replacement of the editor library (parser framework), written from 002's calls.
namespace ActiproSoftware.Text.Parsing.Implementation
{
    /// <summary>A request to parse a text with a parser.</summary>
    public class ParseRequest : IParseRequest
    {
        public ParseRequest(string sourceKey, ITextBufferReader textBufferReader, IParser parser, IParseTarget parseTarget)
        {
            SourceKey = sourceKey;
            TextBufferReader = textBufferReader;
            Parser = parser;
            ParseTarget = parseTarget;
        }

        public string SourceKey { get; }
        public ITextBufferReader TextBufferReader { get; }
        public IParser Parser { get; }
        public IParseTarget ParseTarget { get; }

        /// <summary>The snapshot whose text is parsed; left null for detached text.</summary>
        public ITextSnapshot Snapshot { get; set; }
    }
}
