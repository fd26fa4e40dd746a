// Plain stand-in for the editor library's UI part (structure matching, auto-correction), written from 002's calls.
namespace ActiproSoftware.Text.Analysis.Implementation
{
    /// <summary>
    /// Matches brackets: for the opening bracket token (by the ids set here) or closing bracket (by its text) at the
    /// offset, or else just before it, finds the bracket that balances it, walking the tokens.
    /// </summary>
    public class StructureMatcher : IStructureMatcher
    {
        private const string OpenTexts = "([{";
        private const string CloseTexts = ")]}";

        public int OpenParenthesisTokenId { get; set; }

        public int OpenSquareBraceTokenId { get; set; }

        public int OpenCurlyBraceTokenId { get; set; }

        /// <inheritdoc />
        public virtual IStructureMatchResultSet Match(TextSnapshotOffset snapshotOffset, IStructureMatchOptions options)
        {
            var results = new StructureMatchResultCollection();
            if (!snapshotOffset.IsDeleted && !TryMatch(snapshotOffset.Snapshot, snapshotOffset.Offset, results) && snapshotOffset.Offset > 0)
            {
                TryMatch(snapshotOffset.Snapshot, snapshotOffset.Offset - 1, results);
            }
            return new StructureMatchResultSet(results);
        }

        private bool TryMatch(ITextSnapshot snapshot, int offset, StructureMatchResultCollection results)
        {
            var reader = snapshot.GetReader(offset);
            var start = reader.Token;
            if (start == null || start.StartOffset > offset || start.EndOffset <= offset)
            {
                return false;
            }

            var openIds = new[] { OpenParenthesisTokenId, OpenSquareBraceTokenId, OpenCurlyBraceTokenId };
            var text = reader.TokenText ?? string.Empty;
            var index = System.Array.IndexOf(openIds, start.Id);
            var forward = index >= 0 && text.Length == 1 && text[0] == OpenTexts[index];
            if (!forward)
            {
                index = text.Length == 1 ? CloseTexts.IndexOf(text[0]) : -1;
                if (index < 0)
                {
                    return false;
                }
            }

            var depth = 0;
            do
            {
                var token = reader.Token;
                if (token == null)
                {
                    break;
                }

                if (token.Id == openIds[index] && reader.TokenText == OpenTexts[index].ToString())
                {
                    depth += forward ? 1 : -1;
                }
                else if (reader.TokenText == CloseTexts[index].ToString())
                {
                    depth += forward ? -1 : 1;
                }

                if (depth == 0)
                {
                    results.Add(new StructureMatchResult(new TextSnapshotRange(snapshot, start.TextRange)));
                    results.Add(new StructureMatchResult(new TextSnapshotRange(snapshot, token.TextRange)));
                    return true;
                }
            }
            while (forward ? reader.GoToNextToken() : reader.GoToPreviousToken());

            return false;
        }
    }
}
