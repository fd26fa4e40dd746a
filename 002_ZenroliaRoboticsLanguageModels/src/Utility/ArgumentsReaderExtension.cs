using ActiproSoftware.Text;
using Zenrolia.Robotics.Language.Models.Language;

namespace Zenrolia.Robotics.Language.Models.Utility
{
    /// <summary>
    /// Reverse scans over the tokens of an invocation's arguments.
    /// </summary>
    internal static class ArgumentsReaderExtension
    {
        /// <summary>
        /// Moves the reader, which stands on a token closing a group (<paramref name="tokenId"/>: ")", "]" or "}"), to the
        /// token that opens that group, skipping the groups nested in it.
        /// </summary>
        /// <returns>false when no token opens the group (the reader then stays where it was).</returns>
        public static bool GoToGroupStart(this ITextSnapshotReader reader, int tokenId)
        {
            switch (tokenId)
            {
                case ValTokenId.CloseSquareBrace:
                    return reader.GoToPreviousMatchingTokenById(ValTokenId.CloseSquareBrace, ValTokenId.OpenSquareBrace);
                case ValTokenId.CloseCurlyBrace:
                    return reader.GoToPreviousMatchingTokenById(ValTokenId.CloseCurlyBrace, ValTokenId.OpenCurlyBrace);
                default:
                    return reader.GoToPreviousMatchingTokenById(ValTokenId.CloseParenthesis, ValTokenId.OpenParenthesis);
            }
        }
    }
}
