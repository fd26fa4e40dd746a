// Part of the working replacement of the editor library (dynamic lexer), written from 002's calls.
using System.Collections.Generic;

namespace ActiproSoftware.Text.Lexing
{
    /// <summary>Splits a text into tokens.</summary>
    public interface ILexer
    {
        /// <summary>
        /// The tokens of the whole text of <paramref name="reader"/>, in order, covering every character
        /// (whitespace and line terminators included), with offsets into that text.
        /// </summary>
        IList<IToken> Tokenize(ITextBufferReader reader);
    }
}
