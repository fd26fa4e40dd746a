// Part of the working replacement of the editor library (parser framework), written from 002's calls.
using ActiproSoftware.Text.Lexing;

namespace ActiproSoftware.Text.Parsing.LLParser
{
    /// <summary>The state of a running parse, as error handlers and can-match callbacks see it.</summary>
    public interface IParserState
    {
        ITokenReader TokenReader { get; }

        /// <summary>Records an error at <paramref name="token"/> (at the end of the text if null); a second error at the same place is dropped.</summary>
        void ReportError(ParseErrorLevel level, string description, IToken token);
    }
}
