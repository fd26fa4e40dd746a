// Part of the working replacement of the editor library (language object), written from 002's calls.
using ActiproSoftware.Text.RegularExpressions;

namespace ActiproSoftware.Text.Implementation
{
    /// <summary>Finds words as runs of letters, digits, '_' and the additional word characters; other non-blank characters are one-character words.</summary>
    public class DefaultWordBreakFinder : IWordBreakFinder
    {
        /// <summary>Characters that count as part of a word besides letters, digits and '_'.</summary>
        public CharClass WordContainsAdditionalCharacters { get; set; }

        protected virtual bool IsWordCharacter(char c)
            => char.IsLetterOrDigit(c) || c == '_' || (WordContainsAdditionalCharacters?.Contains(c) ?? false);

        // 0 = whitespace, 1 = word character, 2 = other (punctuation)
        private int Kind(char c) => char.IsWhiteSpace(c) ? 0 : IsWordCharacter(c) ? 1 : 2;

        public int FindCurrentWordStart(ITextSnapshot snapshot, int offset)
        {
            string text = snapshot.Text;
            offset = System.Math.Max(0, System.Math.Min(offset, text.Length));
            if (offset < text.Length && Kind(text[offset]) == 1 || offset > 0 && Kind(text[offset - 1]) == 1)
            {
                while (offset > 0 && Kind(text[offset - 1]) == 1)
                {
                    offset--;
                }
            }

            return offset;
        }

        public int FindCurrentWordEnd(ITextSnapshot snapshot, int offset)
        {
            string text = snapshot.Text;
            offset = System.Math.Max(0, System.Math.Min(offset, text.Length));
            while (offset < text.Length && Kind(text[offset]) == 1)
            {
                offset++;
            }

            return offset;
        }

        public int FindNextWordStart(ITextSnapshot snapshot, int offset)
        {
            string text = snapshot.Text;
            offset = System.Math.Max(0, System.Math.Min(offset, text.Length));
            if (offset < text.Length)
            {
                int kind = Kind(text[offset]);
                while (kind != 0 && offset < text.Length && Kind(text[offset]) == kind)
                {
                    offset++;
                    if (kind == 2)
                    {
                        break;
                    }
                }
            }

            while (offset < text.Length && Kind(text[offset]) == 0)
            {
                offset++;
            }

            return offset;
        }

        public int FindPreviousWordStart(ITextSnapshot snapshot, int offset)
        {
            string text = snapshot.Text;
            offset = System.Math.Max(0, System.Math.Min(offset, text.Length));
            while (offset > 0 && Kind(text[offset - 1]) == 0)
            {
                offset--;
            }

            if (offset > 0)
            {
                int kind = Kind(text[offset - 1]);
                offset--;
                while (kind == 1 && offset > 0 && Kind(text[offset - 1]) == 1)
                {
                    offset--;
                }
            }

            return offset;
        }
    }
}
