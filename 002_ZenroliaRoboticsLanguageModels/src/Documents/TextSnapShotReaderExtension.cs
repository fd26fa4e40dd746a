/*
 * Reader helpers that inspect the tokens around a snapshot reader's position. They tell whether
 * the position follows a period or library keyword, precedes an opening parenthesis, or is an
 * identifier in a given argument slot of a statement. The argument check reparses the current line
 * wrapped in begin/end lines. It compares the identifier's place among the statement's children
 * with an index taken from the line's first token.
 */
using System;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Text.Parsing.LLParser;
using Zenrolia.Robotics.Language.Models.Language;
using Zenrolia.Robotics.Language.Models.Language.Grammars;

namespace Zenrolia.Robotics.Language.Models.Documents
{
    internal static class TextSnapshotReaderExtension
    {

        /// <summary>
        /// Indique si le contexte est l'appel d'une routine
        /// </summary>
        /// <param name="reader">La source</param>
        /// <returns>Vraie si le contexte est l'appel d'une routine</returns>
        public static bool IsInAProgramInvocation(this ITextSnapshotReader reader)
        {
            // The core check moves the reader to the line start and forward, so the offset is
            // saved here and restored in finally, even if parsing throws.
            int currentOffset = reader.Offset;
            try
            {
                return IsInAProgramInvocationCore(reader);
            }
            finally
            {
                reader.Offset = currentOffset;
            }
        }

        public static bool IsPrefixedByADot(this ITextSnapshotReader reader)
        {
            // Peeks at the preceding token without moving the reader.
            var token = reader.PeekTokenReverse();
            return token != null && token.Id == (int)ValParser.ValTokenType.PeriodOperator;
        }

        public static bool IsPrefixedByLibrary(this ITextSnapshotReader reader)
        {
            var token = reader.PeekTokenReverse();
            return token != null && token.Id == (int)ValParser.ValTokenType.LibraryKeyword;
        }

        public static bool IsInExpressionInvocation(this ITextSnapshotReader reader)
        {
            int currentOffset = reader.Offset;
            // Returns false when there is no following token.
            if (!reader.GoToNextToken())
            {
                return false;
            }

            bool result = reader.Token.Id == (int)ValParser.ValTokenType.OpenParenthesisSeparator;
            // Puts back the position moved by GoToNextToken so the caller's reader stays where it
            // was.
            reader.Offset = currentOffset;
            return result;
        }

        private static bool IsInAProgramInvocationCore(ITextSnapshotReader reader)
        {
            // Only an identifier token can be an argument, so anything else ends the check at
            // once.
            if (!ValTokenId.IsIdentifierClassificationType(reader.Token.Id))
            {
                return false;
            }

            // Computed before the reader moves: the column of the current offset, shifted by the
            // length of "begin" plus one line-break character so it points into the same line
            // inside the wrapped text; column 4 gives 4 + 5 + 1 = 10.
            int valueInBlock = reader.Offset - reader.SnapshotLine.StartOffset + "begin".Length + 1;
            reader.GoToCurrentSnapshotLineStart();
            // Leading spaces are skipped to reach the first token, but an empty line is left at
            // its terminator.
            if (reader.IsCharacterWhitespace && !reader.IsCharacterLineTerminator)
            {
                reader.GoToNextToken();
            }

            // The line must start with a closing parenthesis, comma or semicolon; these are the
            // only tokens GetArgumentIndex accepts.
            if (!(reader.Token.Id == (int)ValParser.ValTokenType.ClosedParenthesisSeparator ||
                  reader.Token.Id == (int)ValParser.ValTokenType.CommaSeparator ||
                  reader.Token.Id == (int)ValParser.ValTokenType.SemiColonSeparator))
            {
                return false;
            }

            var parseCode = new System.Text.StringBuilder("begin").AppendLine().AppendLine(reader.SnapshotLine.Text).AppendLine("end");
            IValAstNode currentNode =
                (IValAstNode)((ILLParseData)((IEditorDocument)reader.Snapshot.Document).Language.Parse(parseCode.ToString())).Ast
                    ?.FindDescendantNode(valueInBlock);
            // The identifier's node must lie inside a Statement, otherwise the check fails.
            Statement parent = currentNode?.GetParent<Statement>();
            if (parent == null)
            {
                return false;
            }
            // Position of the node's parent among the statement's children, compared with the slot
            // chosen by the line's first token.
            int index = parent.Children.IndexOf(currentNode.Parent);
            int argumentIndex = GetArgumentIndex(reader);
            return index == argumentIndex;
        }

        private static int GetArgumentIndex(ITextSnapshotReader reader)
        {
            // Maps the first token to a child index: closing parenthesis gives 0, comma gives 2,
            // semicolon gives 3, and any other token throws.
            switch (reader.Token.Id)
            {
                case (int)ValParser.ValTokenType.ClosedParenthesisSeparator:
                {
                    return 0;
                }
                case (int)ValParser.ValTokenType.CommaSeparator:
                {
                    return 2;
                }
                case (int)ValParser.ValTokenType.SemiColonSeparator:
                {
                    return 3;
                }
                default:
                    throw new InvalidOperationException($"The token '{reader.Token.Id}' is not managed");
            }
        }
    }
}
