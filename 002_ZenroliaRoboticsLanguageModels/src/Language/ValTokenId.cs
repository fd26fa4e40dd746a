/*
 * Numbers the lexer's tokens from 1 to 60 and adds alias names that share those same values. The
 * int extension methods below sort an id into a classification by contiguous ranges;
 * ValTokenTagger uses them to pick each token's highlighting type. Because the ranges rely on
 * declaration order, inserting or moving a constant can silently change which classification a
 * token gets.
 */
namespace Zenrolia.Robotics.Language.Models.Language
{
    /// <summary>
    /// The token ids of the VAL lexer (<see cref="ValLexer"/>), numbered in the order its pattern groups are declared.
    /// The parser's terminals (<see cref="ValTokenType"/>) and the editor features compare token ids with these values.
    /// </summary>
    public static class ValTokenId
    {
        /// <summary>
        /// Ids 1 to 21 and 23 to 25 are the keyword block; the ranges in the methods below are
        /// bounded by these exact values.
        /// </summary>
        public const int QuestionMark = 1;
        public const int TaskCreate = 2;
        public const int TaskCreateSync = 3;
        public const int Call = 4;
        public const int If = 5;
        public const int ElseIf = 6;
        public const int EndIf = 7;
        public const int Else = 8;
        public const int Switch = 9;
        public const int EndSwitch = 10;
        public const int Case = 11;
        public const int Default = 12;
        public const int Break = 13;
        public const int While = 14;
        public const int EndWhile = 15;
        public const int Do = 16;
        public const int Until = 17;
        public const int For = 18;
        public const int To = 19;
        public const int Step = 20;
        public const int EndFor = 21;
        /// <summary>
        /// Number (22) sits between two runs of keywords, which is why IsKeywordClassificationType
        /// tests two ranges.
        /// </summary>
        public const int Number = 22;
        public const int Begin = 23;
        public const int End = 24;
        public const int Return = 25;
        /// <summary>
        /// Whitespace (26) and LineTerminator (28) fall in no classification range, so the tagger
        /// gives them no tag.
        /// </summary>
        public const int Whitespace = 26;
        public const int Constant = 27;
        public const int LineTerminator = 28;
        /// <summary>
        /// Ids 29 to 37 form the delimiter range.
        /// </summary>
        public const int Comma = 29;
        public const int Colon = 30;
        public const int Dot = 31;
        public const int OpenParenthesis = 32;
        public const int CloseParenthesis = 33;
        public const int OpenSquareBrace = 34;
        public const int CloseSquareBrace = 35;
        public const int OpenCurlyBrace = 36;
        public const int CloseCurlyBrace = 37;
        /// <summary>
        /// Ids 38 to 53 form the operator range, Assignment and the logical words included.
        /// </summary>
        public const int LowerEqual = 38;
        public const int Lower = 39;
        public const int GreaterEqual = 40;
        public const int Greater = 41;
        public const int Subtraction = 42;
        public const int Division = 43;
        public const int Equality = 44;
        public const int Addition = 45;
        public const int Inequality = 46;
        public const int Multiplication = 47;
        public const int Assignment = 48;
        public const int And = 49;
        public const int Or = 50;
        public const int XOr = 51;
        public const int Not = 52;
        public const int Modulus = 53;
        public const int Identifier = 54;
        /// <summary>
        /// Ids 55 to 57 are the string range and 58 to 60 the comment range, delimiters included.
        /// </summary>
        public const int PrimaryStringText = 55;
        public const int PrimaryStringStartDelimiter = 56;
        public const int PrimaryStringEndDelimiter = 57;
        public const int SingleLineCommentText = 58;
        public const int SingleLineCommentStartDelimiter = 59;
        public const int SingleLineCommentEndDelimiter = 60;

        // Other names the callers give to the same tokens.
        public const int Point = Dot;
        /// <summary>
        /// Every alias has the value of its target, so an alias and its target cannot both be case
        /// labels of one switch; BraceLeft equals OpenParenthesis and BracketLeft equals
        /// OpenCurlyBrace.
        /// </summary>
        public const int TokenOpenParenthesis = OpenParenthesis;
        public const int BraceLeft = OpenParenthesis;
        public const int SquareBracketLeft = OpenSquareBrace;
        public const int BracketLeft = OpenCurlyBrace;
        public const int OpenParen = OpenParenthesis;
        public const int CloseParen = CloseParenthesis;
        public const int OpenBracket = OpenSquareBrace;
        public const int CloseBracket = CloseSquareBrace;
        public const int OpenBrace = OpenCurlyBrace;
        public const int CloseBrace = CloseCurlyBrace;
        public const int Terminator = LineTerminator;
        public const int Word = Identifier;
        public const int tasks = TaskCreate;
        public const int task = TaskCreateSync;
        public const int TaskCreateSynchronize = TaskCreateSync;
        public const int EndOfLine = LineTerminator;
        public const int Assignation = Assignment;
        public const int InferiorEqual = LowerEqual;
        public const int InferiorStrictly = Lower;
        public const int SuperiorEqual = GreaterEqual;
        public const int SuperiorStrictly = Greater;
        public const int String = PrimaryStringText;
        public const int StringStartDelimiter = PrimaryStringStartDelimiter;
        public const int TabCharacter = Whitespace;

        /// <summary>
        /// For example Begin (23) and QuestionMark (1) are keywords, while Number (22) and
        /// Whitespace (26) are not.
        /// </summary>
        public static bool IsKeywordClassificationType(this int id) => (id >= QuestionMark && id <= EndFor) || (id >= Begin && id <= Return);

        public static bool IsNumberClassificationType(this int id) => id == Number;

        public static bool IsConstantClassificationType(this int id) => id == Constant;

        /// <summary>
        /// Covers Comma (29) through CloseCurlyBrace (37), so Colon and Dot count as delimiters.
        /// </summary>
        public static bool IsDelimiterClassificationType(this int id) => id >= Comma && id <= CloseCurlyBrace;

        public static bool IsOperatorClassificationType(this int id) => id >= LowerEqual && id <= Modulus;

        public static bool IsIdentifierClassificationType(this int id) => id == Identifier;

        /// <summary>
        /// The opening and closing delimiters of a string are classified as string, like its text.
        /// </summary>
        public static bool IsStringClassificationType(this int id) => id >= PrimaryStringText && id <= PrimaryStringEndDelimiter;

        public static bool IsCommentClassificationType(this int id) => id >= SingleLineCommentText && id <= SingleLineCommentEndDelimiter;

        /// <summary>Whether the token closes a block or starts the next branch of one (where the parser resumes after an error).</summary>
        public static bool IsEndKeyword(this int id)
        {
            // Begin, Do and Return are not in this list, although they are keywords.
            switch (id)
            {
                case End:
                case EndIf:
                case Else:
                case ElseIf:
                case EndWhile:
                case Until:
                case EndFor:
                case EndSwitch:
                case Case:
                case Default:
                case Break:
                    return true;
                default:
                    return false;
            }
        }
    }
}
