namespace Zenrolia.Robotics.Language.Models.Language
{
    /// <summary>The lexer's token ids (<see cref="ValTokenId"/>) under the names the parser's terminals give them.</summary>
    public enum ValTokenType
    {
        QuestionMark = ValTokenId.QuestionMark,
        TaskCreate = ValTokenId.TaskCreate,
        TaskCreateSynchronize = ValTokenId.TaskCreateSync,
        Call = ValTokenId.Call,
        If = ValTokenId.If,
        ElseIf = ValTokenId.ElseIf,
        EndIf = ValTokenId.EndIf,
        Else = ValTokenId.Else,
        Switch = ValTokenId.Switch,
        EndSwitch = ValTokenId.EndSwitch,
        Case = ValTokenId.Case,
        Default = ValTokenId.Default,
        Break = ValTokenId.Break,
        While = ValTokenId.While,
        EndWhile = ValTokenId.EndWhile,
        Do = ValTokenId.Do,
        Until = ValTokenId.Until,
        For = ValTokenId.For,
        To = ValTokenId.To,
        Step = ValTokenId.Step,
        EndFor = ValTokenId.EndFor,
        Number = ValTokenId.Number,
        Begin = ValTokenId.Begin,
        End = ValTokenId.End,
        Return = ValTokenId.Return,
        Constant = ValTokenId.Constant,
        LineTerminator = ValTokenId.LineTerminator,
        EndOfLine = ValTokenId.LineTerminator,
        Comma = ValTokenId.Comma,
        Colon = ValTokenId.Colon,
        Dot = ValTokenId.Dot,
        OpenParenthesis = ValTokenId.OpenParenthesis,
        CloseParenthesis = ValTokenId.CloseParenthesis,
        OpenSquareBrace = ValTokenId.OpenSquareBrace,
        CloseSquareBrace = ValTokenId.CloseSquareBrace,
        OpenCurlyBrace = ValTokenId.OpenCurlyBrace,
        CloseCurlyBrace = ValTokenId.CloseCurlyBrace,
        InferiorEqual = ValTokenId.LowerEqual,
        InferiorStrictly = ValTokenId.Lower,
        SuperiorEqual = ValTokenId.GreaterEqual,
        SuperiorStrictly = ValTokenId.Greater,
        Subtraction = ValTokenId.Subtraction,
        Division = ValTokenId.Division,
        Equality = ValTokenId.Equality,
        Addition = ValTokenId.Addition,
        Inequality = ValTokenId.Inequality,
        Multiplication = ValTokenId.Multiplication,
        Assignation = ValTokenId.Assignment,
        And = ValTokenId.And,
        Or = ValTokenId.Or,
        XOr = ValTokenId.XOr,
        Not = ValTokenId.Not,
        Modulus = ValTokenId.Modulus,
        Identifier = ValTokenId.Identifier,
        String = ValTokenId.PrimaryStringText,
        StringStartDelimiter = ValTokenId.PrimaryStringStartDelimiter,
        PrimaryStringEndDelimiter = ValTokenId.PrimaryStringEndDelimiter,
        SingleLineCommentText = ValTokenId.SingleLineCommentText,
        SingleLineCommentStartDelimiter = ValTokenId.SingleLineCommentStartDelimiter,
        SingleLineCommentEndDelimiter = ValTokenId.SingleLineCommentEndDelimiter
    }

    /// <summary>The token ids (<see cref="ValTokenId"/>) that <see cref="Grammars.ValTokenReader"/> passes over.</summary>
    public enum Token
    {
        /// <summary>Spaces and tabs: the grammar expects none.</summary>
        TabCharacter = ValTokenId.Whitespace
    }
}
