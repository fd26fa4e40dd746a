// Plain stand-in for the editor library's UI part (structure matching, auto-correction), written from 002's calls.
namespace ActiproSoftware.Text.Analysis.Implementation
{
    /// <summary>Closes the delimiters the user opens; holds the token ids of the opening delimiters.</summary>
    public class DelimiterAutoCompleter : IDelimiterAutoCompleter
    {
        public int OpenParenthesisTokenId { get; set; }

        public int OpenSquareBraceTokenId { get; set; }

        public int OpenCurlyBraceTokenId { get; set; }
    }
}
