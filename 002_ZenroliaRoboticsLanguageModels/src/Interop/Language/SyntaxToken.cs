using Zenrolia.Robotics.Language.Models.Language;

namespace Zenrolia.Robotics.Language.Models.Interop.Language
{
    /// <summary>
    /// The syntax tokens by which the debugger tells a statement line from a comment, a block delimiter or a line end:
    /// the lexer's token ids (<see cref="ValTokenId"/>) under the debugger's names.
    /// </summary>
    public enum SyntaxToken
    {
        /// <summary>Spaces and tabs at the start of a line.</summary>
        Indentation = ValTokenId.Whitespace,

        /// <summary>The start of a comment that runs to the end of the line.</summary>
        OneLineComment = ValTokenId.SingleLineCommentStartDelimiter,

        /// <summary>The begin keyword.</summary>
        BlockDelimiterStart = ValTokenId.Begin,

        /// <summary>The end keyword.</summary>
        BlockDelimiterEnd = ValTokenId.End,

        /// <summary>A line terminator.</summary>
        Eol = ValTokenId.LineTerminator,

        /// <summary>The end of the text; the lexer gives no token for it (a reader there has no token).</summary>
        EndOfFile = -1
    }
}
