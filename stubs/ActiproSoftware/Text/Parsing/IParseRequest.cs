// Part of the working replacement of the editor library (parser framework), written from 002's calls.
namespace ActiproSoftware.Text.Parsing
{
    /// <summary>What to parse: a text, the parser to use, and where the text comes from.</summary>
    public interface IParseRequest
    {
        /// <summary>The key of the text's source (a document's file name, or a new key for detached text).</summary>
        string SourceKey { get; }

        ITextBufferReader TextBufferReader { get; }

        IParser Parser { get; }

        /// <summary>The object to be told of the result, if any.</summary>
        IParseTarget ParseTarget { get; }

        /// <summary>The snapshot whose text is parsed; null for detached text.</summary>
        ITextSnapshot Snapshot { get; }
    }
}
