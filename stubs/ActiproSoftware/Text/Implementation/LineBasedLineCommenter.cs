// Part of the working replacement of the editor library (language object), written from 002's calls.
namespace ActiproSoftware.Text.Implementation
{
    /// <summary>Comments lines by putting <see cref="StartDelimiter"/> at their start, and uncomments them by taking it away.</summary>
    public class LineBasedLineCommenter : ILineCommenter
    {
        public string StartDelimiter { get; set; }

        public bool CanComment(TextSnapshotRange snapshotRange) => !snapshotRange.IsDeleted && !string.IsNullOrEmpty(StartDelimiter);

        public bool CanUncomment(TextSnapshotRange snapshotRange)
        {
            if (!CanComment(snapshotRange))
            {
                return false;
            }

            foreach (ITextSnapshotLine line in Lines(snapshotRange))
            {
                if (line.Text.TrimStart().StartsWith(StartDelimiter))
                {
                    return true;
                }
            }

            return false;
        }

        public void Comment(TextSnapshotRange snapshotRange)
        {
            if (!CanComment(snapshotRange))
            {
                return;
            }

            ITextChange change = snapshotRange.Snapshot.CreateTextChange(TextChangeTypes.Custom);
            foreach (ITextSnapshotLine line in Lines(snapshotRange))
            {
                change.InsertText(line.StartOffset, StartDelimiter);
            }

            change.Apply();
        }

        public void Uncomment(TextSnapshotRange snapshotRange)
        {
            if (!CanUncomment(snapshotRange))
            {
                return;
            }

            ITextChange change = snapshotRange.Snapshot.CreateTextChange(TextChangeTypes.Custom);
            foreach (ITextSnapshotLine line in Lines(snapshotRange))
            {
                string text = line.Text;
                int index = text.Length - text.TrimStart().Length;
                if (string.CompareOrdinal(text, index, StartDelimiter, 0, StartDelimiter.Length) == 0)
                {
                    change.DeleteText(new TextRange(line.StartOffset + index, line.StartOffset + index + StartDelimiter.Length));
                }
            }

            change.Apply();
        }

        private static System.Collections.Generic.IEnumerable<ITextSnapshotLine> Lines(TextSnapshotRange snapshotRange)
        {
            int first = snapshotRange.StartLine.Index;
            ITextSnapshotLine last = snapshotRange.EndLine;
            int lastIndex = last.Index;
            // A range ending at the start of a line (after a selection of whole lines) leaves that line alone.
            if (lastIndex > first && snapshotRange.EndOffset == last.StartOffset)
            {
                lastIndex--;
            }

            for (int i = first; i <= lastIndex; i++)
            {
                yield return snapshotRange.Snapshot.Lines[i];
            }
        }
    }
}
