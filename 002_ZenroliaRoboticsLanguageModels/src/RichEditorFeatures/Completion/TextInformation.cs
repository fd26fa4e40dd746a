/*
 * Answers cursor-context questions for completion by moving one shared snapshot reader backwards
 * over tokens from a cursor offset. The token-kind checks look for the nearest token before the
 * cursor on the same line that does not start with whitespace, and compare its id through
 * ValTokenIdStruct. The line-start check asks whether only whitespace tokens sit between the line
 * start and the cursor. Every query reassigns the reader's offset, so the reader stays wherever
 * the last query stopped. SkipPreviousKeywordOrIdentifierIfAny starts from that position rather
 * than from CursorOffset, then overwrites CursorOffset with where it ends.
 */
using ActiproSoftware.Text;
using ActiproSoftware.Text.Lexing;
using Zenrolia.Robotics.Language.Exceptions;
using Zenrolia.Robotics.Language.Models.Language;
using ValTokenId = Zenrolia.Robotics.Language.Models.Language.ValTokenId;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion
{
    internal sealed class TextInformation : ITextInformation
    {
        private readonly ITextSnapshotReader m_snapshotReader;

        public int CursorOffset { get; private set; }
        public ITextSnapshotReader SnapshotReader
        {
            get { return m_snapshotReader; }
        }

        public TextInformation(ITextSnapshotReader snapshotReader, int cursorOffset)
        {
            // A null reader is rejected at construction, so later members use m_snapshotReader
            // without checks.
            if (snapshotReader == null)
            {
                throw new SnapshotReaderCannotBeNullException("snapshotReader");
            }
            CursorOffset = cursorOffset;
            m_snapshotReader = snapshotReader;
        }

        public bool IsCursorAfterThisTokenId(ValTokenIdStruct tokenIdStruct)
        {
            var result = false;
            var tokenPreviousToCursor = GetPreviousNotWhiteCharToken(CursorOffset);
            if (tokenPreviousToCursor != null)
            {
                // Equality compares only the integer ids; when the reader had no token, the id
                // looked up is -2.
                result = tokenPreviousToCursor.Equals(tokenIdStruct);
            }
            return result;
        }
        public bool IsCursorAfterDot()
        {
            return IsCursorAfterThisTokenId(new ValTokenIdStruct(ValTokenId.Dot));
        }
        public bool IsCursorAfterColon()
        {
            return IsCursorAfterThisTokenId(new ValTokenIdStruct(ValTokenId.Colon));
        }
        public bool IsCursorAfterCall()
        {
            return IsCursorAfterThisTokenId(new ValTokenIdStruct(ValTokenId.Call));
        }
        public bool IsCursorAtLineStart()
        {
            return IsAtLineStartOrAfterOnlyWhiteChars(CursorOffset);
        }

        public void SkipPreviousKeywordOrIdentifierIfAny()
        {
            // Peeks at the token before the reader's current offset without moving. A keyword or
            // plain word is stepped over to its start, so a partly typed identifier falls inside
            // the span that CursorOffset then marks.
            IToken previous = m_snapshotReader.PeekTokenReverse();

            if (previous != null)
            {
                if (previous.Id.IsKeywordClassificationType() || previous.Id == ValTokenId.Word)
                {
                    m_snapshotReader.GoToPreviousToken();
                    m_snapshotReader.GoToCurrentTokenStart();
                }
            }

            CursorOffset = m_snapshotReader.Offset;
        }

        private bool IsAtLineStartOrAfterOnlyWhiteChars(int cursorOffset)
        {
            m_snapshotReader.Offset = cursorOffset;
            bool startFound = true;
            // Steps back one token at a time. The loop ends with false at the first token whose
            // starting character is not whitespace, or with true on reaching the line start, so a
            // cursor right after leading indentation counts as being at line start.
            while (!(m_snapshotReader.IsAtSnapshotLineStart) && startFound)
            {
                m_snapshotReader.GoToPreviousToken();
                if (!(m_snapshotReader.IsCharacterWhitespace))
                {
                    startFound = false;
                }
            }
            return startFound;
        }

        private ValTokenIdStruct GetPreviousNotWhiteCharToken(int cursorOffset)
        {
            m_snapshotReader.Offset = cursorOffset;
            GoToPreviousNotWhiteCharToken();
            // A missing token becomes id -2 instead of a null.
            ValTokenIdStruct tokId = new ValTokenIdStruct(m_snapshotReader.Token?.Id ?? -2);
            return tokId;
        }

        private void GoToPreviousNotWhiteCharToken()
        {
            while (!(m_snapshotReader.IsAtSnapshotLineStart))
            {
                m_snapshotReader.GoToPreviousToken();
                if (!(m_snapshotReader.IsCharacterWhitespace))
                {
                    break;
                }

            }
        }
    }
}
