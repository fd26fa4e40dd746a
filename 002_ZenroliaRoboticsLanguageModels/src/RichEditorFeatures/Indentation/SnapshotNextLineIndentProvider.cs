using ActiproSoftware.Text;
using System.Linq;
using Zenrolia.Robotics.Language.Models.Language;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Indentation
{
    /// <inheritdoc />
    /// <summary>
    /// Compute indent level for the selected line
    /// </summary>
    internal class SnapshotNextLineIndentProvider : ISnapshotNextLineIndentProvider
    {
        private readonly int m_initialInitialOffset;
        private int LineStartOffset => m_textSnapshotLine.StartOffset;
        private readonly ITextSnapshotReader m_reader;
        private int IndentAmount => m_textSnapshotLine.IndentAmount;
        private readonly int m_tabSize;
        private readonly ITextSnapshotLine m_textSnapshotLine;
        private int Index => m_textSnapshotLine.Index;

        /// <param name="snapshotLine">the previous line of the row where the caret is located</param>
        /// <param name="tabSize">value of the tabulation in spaces </param>
        /// <param name="initialOffset">position of the caret in a snapshot<see cref="TextSnapshotOffset"/></param>
        public SnapshotNextLineIndentProvider(ITextSnapshotLine snapshotLine, int tabSize, TextSnapshotOffset initialOffset)
        {
            m_textSnapshotLine = snapshotLine;
            m_tabSize = tabSize;
            m_reader = snapshotLine.Snapshot.GetReader(snapshotLine.StartOffset);
            m_initialInitialOffset = initialOffset.TranslateTo(snapshotLine.Snapshot).Offset;
        }
        /// <summary>
        /// Return a next indentation for the line according to a previous
        /// </summary>
        public int ReturnNextLineIndentation(int currentIndent)
        {
            var nextLineIndentation = currentIndent;
            switch (LineRequiredIndentationForTheNextLine())
            {
                case Indentation.More:
                    nextLineIndentation = IndentAmount + m_tabSize;
                    break;
                case Indentation.Same:
                    nextLineIndentation = IndentAmount;
                    break;
            }

            return nextLineIndentation;
        }

        /// <summary>
        /// Move the reader to the first non white character of the line
        /// </summary>
        private void ReaderGoToFirstNonWhiteCharacterOfTheLine()
        {
            m_reader.GoToCurrentSnapshotLineStart();
            var tmpIndex = Index;
            while(m_reader.IsCharacterWhitespace && tmpIndex == m_reader.SnapshotLine.Index)
            {
                m_reader.GoToNextToken();
            }
        }

        /// <summary>
        /// Test if the current token of the reader is in StartTokens
        /// </summary>
        private bool IsReaderOnStartToken() =>
            !(m_reader.Token is null) && StartTokens.Contains(m_reader.Token.Id);

        /// <summary>
        /// Compute a required indent for the next line
        /// </summary>
        private Indentation LineRequiredIndentationForTheNextLine()
        {
            m_reader.Offset = LineStartOffset;
            ReaderGoToFirstNonWhiteCharacterOfTheLine();

            var indentation = Indentation.Same;

            if (IsReaderOnStartToken() && IsCursorAfterToken())
                indentation = Indentation.More;
            return indentation;
        }

        private bool IsCursorAfterToken() => m_initialInitialOffset >= m_reader.Token.EndOffset;

        private static readonly int[] StartTokens = {
            ValTokenId.Begin,
            ValTokenId.If,
            ValTokenId.Do,
            ValTokenId.Switch,
            ValTokenId.For,
            ValTokenId.While,
            ValTokenId.ElseIf,
            ValTokenId.Else,
            ValTokenId.Case,
            ValTokenId.Default
        };
    }
}
