// Part of the working replacement of the editor library (text model), written from 002's calls.
using System;
using ActiproSoftware.Text.Lexing;

namespace ActiproSoftware.Text
{
    /// <summary>
    /// Moves through a snapshot's characters and through the tokens the document language's lexer finds in it.
    /// <see cref="Token"/> is the token that holds <see cref="Offset"/> (at the end of the text, the last token).
    /// </summary>
    public interface ITextSnapshotReader
    {
        ITextSnapshot Snapshot { get; }
        ISyntaxLanguage Language { get; }
        int Offset { get; set; }
        TextPosition Position { get; }
        ITextSnapshotLine SnapshotLine { get; }

        IToken Token { get; }
        string TokenText { get; }

        char Character { get; }
        bool IsCharacterWhitespace { get; }
        bool IsCharacterLineTerminator { get; }
        bool IsAtTokenStart { get; }
        bool IsAtSnapshotLineStart { get; }
        bool IsAtSnapshotLineEnd { get; }
        bool IsAtSnapshotStart { get; }
        bool IsAtSnapshotEnd { get; }

        bool GoToNextToken();
        /// <summary>Moves to the start of the next token that <paramref name="predicate"/> accepts.</summary>
        bool GoToNextToken(Func<IToken, bool> predicate);
        bool GoToPreviousToken();
        /// <summary>Moves to the start of the previous token that <paramref name="predicate"/> accepts.</summary>
        bool GoToPreviousToken(Func<IToken, bool> predicate);
        bool GoToPreviousTokenWithId(int tokenId);
        /// <summary>From a closing token, moves back to the opening token that matches it, skipping nested pairs.</summary>
        bool GoToPreviousMatchingTokenById(int closeTokenId, int openTokenId);
        void GoToCurrentTokenStart();
        void GoToCurrentSnapshotLineStart();
        bool GoToNextSnapshotLineStart();
        bool GoToPreviousWordStart();

        IToken PeekToken();
        IToken PeekTokenReverse();
        IToken ReadToken();
        IToken ReadTokenReverse();
        string PeekText(int length);
        string ReadText(int length);
    }
}
