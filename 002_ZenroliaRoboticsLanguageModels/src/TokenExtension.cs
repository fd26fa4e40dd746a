/*
 * Maps a lexer token to an editor highlight category by testing its id against ValTokenId groups
 * in a fixed order. The first match wins, and a null or unmatched token gets Default. Two ids are
 * tested by exact value ahead of the wider group tests that follow them, so those ids get
 * delimiter categories even if a later group would also accept them.
 */
using ActiproSoftware.Text.Lexing;
using Zenrolia.Robotics.Language.Models.Documents;
using Zenrolia.Robotics.Language.Models.Language;

namespace Zenrolia.Robotics.Language.Models
{
    public static class TokenExtension
    {
        public static ClassificationType GetClassificationType(this IToken token)
        {
            ClassificationType l_classificationType = ClassificationType.Default;

            if (token == null)
                return l_classificationType;

            if (ValTokenId.IsKeywordClassificationType(token.Id))
            {
                l_classificationType = ClassificationType.Keyword;
            }
            else if (ValTokenId.IsConstantClassificationType(token.Id))
            {
                l_classificationType = ClassificationType.Constant;
            }
            else if (ValTokenId.IsNumberClassificationType(token.Id))
            {
                l_classificationType = ClassificationType.Number;
            }
            else if (56 == token.Id)
            {
                // Reached only for the exact id tested above, which comes before the string group,
                // so that id maps here even if the group includes it.
                l_classificationType = ClassificationType.StringDelimiter;
            }
            else if (ValTokenId.IsStringClassificationType(token.Id))
            {
                l_classificationType = ClassificationType.String;
            }
            else if (ValTokenId.IsOperatorClassificationType(token.Id))
            {
                l_classificationType = ClassificationType.Operator;
            }
            else if (59 == token.Id)
            {
                // The exact id test above comes before both the delimiter and comment groups, so
                // this id becomes CommentsDelimiter rather than either of those.
                l_classificationType = ClassificationType.CommentsDelimiter;
            }
            else if (ValTokenId.IsDelimiterClassificationType(token.Id))
            {
                l_classificationType = ClassificationType.StandardDelimiter;
            }
            else if (ValTokenId.IsCommentClassificationType(token.Id))
            {
                l_classificationType = ClassificationType.Comments;
            }
            else if (ValTokenId.IsIdentifierClassificationType(token.Id))
            {
                l_classificationType = ClassificationType.Identifier;
            }
            return l_classificationType;
        }
    }
}
