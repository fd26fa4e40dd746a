using Zenrolia.Robotics.Language.Models.Language;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Indentation
{
    internal static class IndentHelper
    {
        private const int WhitespaceTokenId = 26;

        public static void FixIndentation(IFormatterContext context, int numTabs)
        {
            context.Reader.GoToCurrentSnapshotLineStart();
            var indentStr = numTabs * context.TabSize;

            // When the user hits enter, the next line will have whitespace
            if (context.Reader.Token != null
                && context.Reader.Token.Id == WhitespaceTokenId)
            {
                if (context.Reader.Token.TextRange.Length != indentStr)
                {
                    context.TextChange.ReplaceText(context.Reader.Token.TextRange, new string(' ', indentStr));
                }
            }

            // Simple newline, eg. when a line comment is added, there is no whitespace on the next line
            else
            {
                if (numTabs != 0
                    && context.Reader.Token != null
                    && context.Reader.Offset == context.Reader.SnapshotLine.StartOffset)
                {
                    context.TextChange.InsertText(context.Reader.Offset, new string(' ', indentStr));
                }
            }
        }
    }
}
