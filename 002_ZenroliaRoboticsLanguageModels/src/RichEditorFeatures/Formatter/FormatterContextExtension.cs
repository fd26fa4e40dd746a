using System;
using System.Linq;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Lexing;
using ActiproSoftware.Text.Parsing;
using Zenrolia.Robotics.Language.Models.Documents;
using Zenrolia.Robotics.Language.Models.Language;
using TextSnapshotOffset = ActiproSoftware.Text.TextSnapshotOffset;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Formatter
{
    /// <summary>
    /// The reader moves and whitespace edits that <see cref="ValFormatterVisitor"/> makes through an
    /// <see cref="IFormatterContext"/>. Nodes give their offsets in the parse data's snapshot; the reader and the text
    /// change work in the formatted snapshot. Whitespace that starts a line is changed only to fix an indentation,
    /// and no edit overlaps one made before.
    /// </summary>
    internal static class FormatterContextExtension
    {
        private const int WhitespaceTokenId = 26;
        private const int LineTerminatorTokenId = 28;

        /// <summary>
        /// Moves the reader to the start of <paramref name="node"/>; false when the node has no start.
        /// </summary>
        public static bool GotoStartOffset(this IFormatterContext context, IAstNode node)
        {
            var offset = context.ToReaderOffset(node?.StartOffset);
            if (offset == null)
            {
                return false;
            }

            context.Reader.Offset = offset.Value;
            return true;
        }

        /// <summary>
        /// Moves the reader to the end of <paramref name="node"/>, when it has one.
        /// </summary>
        public static void GotoEndOffset(this IFormatterContext context, IAstNode node)
        {
            var offset = context.ToReaderOffset(node?.EndOffset);
            if (offset != null)
            {
                context.Reader.Offset = offset.Value;
            }
        }

        /// <summary>
        /// Moves the reader past the token <paramref name="tokenId"/> when it is the next one on the line.
        /// </summary>
        public static void Skip(this IFormatterContext context, int tokenId)
        {
            var token = context.Reader.Token;
            if (token?.Id == WhitespaceTokenId && !StartsLine(context.Reader, token))
            {
                token = NextToken(context.Reader, token);
            }

            if (token?.Id == tokenId)
            {
                context.Reader.Offset = token.EndOffset;
            }
        }

        /// <summary>
        /// Removes the whitespace at the reader when it ends its line, and moves past it.
        /// </summary>
        public static void RemoveWhitespaces(this IFormatterContext context)
        {
            var token = context.Reader.Token;
            if (token?.Id == WhitespaceTokenId && context.Reader.Snapshot.Lines.FromOffset(token.StartOffset).EndOffset == token.EndOffset)
            {
                context.Edit(token.TextRange, string.Empty);
                context.Reader.Offset = token.EndOffset;
            }
        }

        /// <summary>
        /// Replaces the whitespace just before <paramref name="node"/> by one space, and moves the reader past the node.
        /// </summary>
        public static void ReplaceWhitespacesBefore(this IFormatterContext context, IAstNode node) =>
            context.EditWhitespacesBefore(node, " ");

        /// <summary>
        /// Replaces the whitespace at the reader by one space when the token after it is one that
        /// <paramref name="isToken"/> accepts, and moves the reader to that token.
        /// </summary>
        public static void ReplaceWhitespacesBefore(this IFormatterContext context, Predicate<int> isToken) =>
            context.EditWhitespacesBefore(isToken, " ");

        /// <summary>
        /// Removes the whitespace just before <paramref name="node"/>, and moves the reader past the node.
        /// </summary>
        public static void RemoveWhitespacesBefore(this IFormatterContext context, IAstNode node) =>
            context.EditWhitespacesBefore(node, string.Empty);

        /// <summary>
        /// Removes the whitespace at the reader when the token <paramref name="tokenId"/> follows it, and moves the
        /// reader to that token.
        /// </summary>
        public static void RemoveWhitespacesBefore(this IFormatterContext context, int tokenId) =>
            context.EditWhitespacesBefore(id => id == tokenId, string.Empty);

        /// <summary>
        /// Removes the whitespace at the reader when the token after it is one that <paramref name="isToken"/>
        /// accepts, and moves the reader to that token.
        /// </summary>
        public static void RemoveWhitespacesBefore(this IFormatterContext context, Predicate<int> isToken) =>
            context.EditWhitespacesBefore(isToken, string.Empty);

        /// <summary>
        /// Finds the last token <paramref name="tokenId"/> of <paramref name="node"/> (its end keyword), gives its line
        /// the node's indentation, and moves the reader past it; false when the node has no such token.
        /// </summary>
        public static bool CleanEndToken(this IFormatterContext context, IAstNode node, int tokenId)
        {
            var start = context.ToReaderOffset(node?.StartOffset);
            var end = context.ToReaderOffset(node?.EndOffset);
            if (start == null || end == null)
            {
                return false;
            }

            var reader = context.Reader;
            reader.Offset = end.Value - 1;
            var endToken = reader.Token;
            while (endToken != null && endToken.Id != tokenId && reader.GoToPreviousToken())
            {
                endToken = reader.Token;
            }

            if (endToken?.Id != tokenId || endToken.StartOffset < start.Value)
            {
                return false;
            }

            context.FixIndentation(endToken, node);
            reader.Offset = endToken.EndOffset;
            return true;
        }

        /// <summary>
        /// When the next token after the reader, past whitespace and line ends, is <paramref name="tokenId"/> and
        /// lies in <paramref name="node"/> (an else in its if), gives its line the node's indentation and moves the
        /// reader to it.
        /// </summary>
        public static void FixIndentationBefore(this IFormatterContext context, IAstNode node, int tokenId)
        {
            var reader = context.Reader;
            var offset = reader.Offset;
            var end = context.ToReaderOffset(node?.EndOffset);
            var token = reader.Token;
            while (token != null && (token.Id == WhitespaceTokenId || token.Id == LineTerminatorTokenId) && reader.GoToNextToken())
            {
                token = reader.Token;
            }

            if (token?.Id == tokenId && token.StartOffset >= offset && (end == null || token.StartOffset < end.Value))
            {
                context.FixIndentation(token, node);
                reader.Offset = token.StartOffset;
                return;
            }

            reader.Offset = offset;
        }

        private static void EditWhitespacesBefore(this IFormatterContext context, IAstNode node, string text)
        {
            var start = context.ToReaderOffset(node?.StartOffset);
            if (start == null)
            {
                return;
            }

            var reader = context.Reader;
            reader.Offset = start.Value;
            if (reader.GoToPreviousToken() && reader.Token.Id == WhitespaceTokenId && reader.Token.EndOffset == start.Value && !StartsLine(reader, reader.Token))
            {
                context.Edit(reader.Token.TextRange, text);
            }

            reader.Offset = start.Value;
            context.GotoEndOffset(node);
        }

        private static void EditWhitespacesBefore(this IFormatterContext context, Predicate<int> isToken, string text)
        {
            var reader = context.Reader;
            var whitespace = reader.Token;
            if (whitespace?.Id != WhitespaceTokenId || StartsLine(reader, whitespace))
            {
                return;
            }

            var token = NextToken(reader, whitespace);
            if (token != null && isToken(token.Id))
            {
                context.Edit(whitespace.TextRange, text);
                reader.Offset = token.StartOffset;
            }
        }

        /// <summary>
        /// Gives the line of <paramref name="token"/>, when the token starts it, the indentation of <paramref name="node"/>.
        /// </summary>
        private static void FixIndentation(this IFormatterContext context, IToken token, IAstNode node)
        {
            var reader = context.Reader;
            var indentation = new string(' ', node.GetIndentationCount() * context.TabSize);
            var lineStart = reader.Snapshot.Lines.FromOffset(token.StartOffset).StartOffset;
            reader.Offset = lineStart;
            var first = reader.Token;
            if (first?.Id == WhitespaceTokenId && first.EndOffset == token.StartOffset)
            {
                context.Edit(first.TextRange, indentation);
            }
            else if (first == token || first?.StartOffset == token.StartOffset)
            {
                context.Edit(new TextRange(lineStart), indentation);
            }

            reader.Offset = token.StartOffset;
        }

        /// <summary>
        /// Adds one edit to the context's change, unless it changes nothing or overlaps an edit made before.
        /// </summary>
        private static void Edit(this IFormatterContext context, TextRange range, string text)
        {
            if (context.Reader.Snapshot.GetSubstring(range) == text
                || context.TextChange.Operations.Any(o => o.StartOffset == range.StartOffset
                                                          || o.StartOffset < range.EndOffset && range.StartOffset < o.StartOffset + o.DeletionLength))
            {
                return;
            }

            context.TextChange.ReplaceText(range, text);
        }

        /// <summary>
        /// The offset, in the reader's snapshot, of <paramref name="offset"/> of the parse data's snapshot.
        /// </summary>
        private static int? ToReaderOffset(this IFormatterContext context, int? offset)
        {
            var snapshot = context.ParseData?.Snapshot.ToActipro();
            if (offset == null || snapshot == null || ReferenceEquals(snapshot, context.Reader.Snapshot))
            {
                return offset;
            }

            var translated = new TextSnapshotOffset(snapshot, offset.Value).TranslateTo(context.Reader.Snapshot, TextOffsetTrackingMode.Negative);
            return translated.IsDeleted ? (int?)null : translated.Offset;
        }

        private static bool StartsLine(ITextSnapshotReader reader, IToken token) =>
            reader.Snapshot.Lines.FromOffset(token.StartOffset).StartOffset == token.StartOffset;

        private static IToken NextToken(ITextSnapshotReader reader, IToken token)
        {
            var offset = reader.Offset;
            reader.Offset = token.EndOffset;
            var next = reader.Offset < reader.Snapshot.Length ? reader.Token : null;
            reader.Offset = offset;
            return next;
        }
    }
}
