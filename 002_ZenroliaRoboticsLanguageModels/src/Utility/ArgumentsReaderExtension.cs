using ActiproSoftware.Text;

namespace Zenrolia.Robotics.Language.Models.Utility
{
    /// <summary>
    /// Reverse scans over the tokens of an invocation's arguments.
    /// </summary>
    internal static class ArgumentsReaderExtension
    {
        private const int LeftParenthesisTokenId = 32;
        private const int RightParenthesisTokenId = 33;
        private const int LeftBracketTokenId = 34;
        private const int RightBracketTokenId = 35;
        private const int LeftBraceTokenId = 36;
        private const int RightBraceTokenId = 37;

        /// <summary>
        /// Moves the reader, which stands on a token closing a group (<paramref name="tokenId"/>: ")", "]" or "}"), to the
        /// token that opens that group, skipping the groups nested in it.
        /// </summary>
        /// <returns>false when no token opens the group (the reader then stays where it was).</returns>
        public static bool GoToGroupStart(this ITextSnapshotReader reader, int tokenId)
        {
            switch (tokenId)
            {
                case RightBracketTokenId:
                    return reader.GoToPreviousMatchingTokenById(RightBracketTokenId, LeftBracketTokenId);
                case RightBraceTokenId:
                    return reader.GoToPreviousMatchingTokenById(RightBraceTokenId, LeftBraceTokenId);
                default:
                    return reader.GoToPreviousMatchingTokenById(RightParenthesisTokenId, LeftParenthesisTokenId);
            }
        }
    }
}
