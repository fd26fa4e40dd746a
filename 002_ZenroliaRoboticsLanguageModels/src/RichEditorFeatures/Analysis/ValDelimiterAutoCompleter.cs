/*
 * Gives the base delimiter auto-completer the Val token ids that open square, curly and round
 * brackets, so it can pair each with its closing delimiter.
 */
using ActiproSoftware.Text.Analysis.Implementation;
using ActiproSoftware.Text.Implementation;

using Zenrolia.Robotics.Language.Models.Language;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Analysis
{
    internal class ValDelimiterAutoCompleter : DelimiterAutoCompleter
    {
        public ValDelimiterAutoCompleter()
        {
            OpenSquareBraceTokenId = ValTokenId.SquareBracketLeft;  // []
            OpenCurlyBraceTokenId = ValTokenId.BracketLeft;         // {}
            OpenParenthesisTokenId = ValTokenId.BraceLeft;          // ()
        }
    }
}
