// Part of the working replacement of the editor library (dynamic lexer), written from 002's calls.
namespace ActiproSoftware.Text
{
    /// <summary>Whether a lexical pattern group matches letters in their exact case.</summary>
    public enum CaseSensitivity
    {
        /// <summary>Letters match in either case (what a pattern group does unless told otherwise).</summary>
        Insensitive,

        /// <summary>Letters match only in the case written in the pattern.</summary>
        Sensitive
    }
}
