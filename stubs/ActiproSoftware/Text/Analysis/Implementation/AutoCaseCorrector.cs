// Plain stand-in for the editor library's UI part (structure matching, auto-correction), written from 002's calls.
using System;
using ActiproSoftware.Text.Lexing;

namespace ActiproSoftware.Text.Analysis.Implementation
{
    /// <summary>
    /// Corrects the case of the tokens of a range: each token whose <see cref="GetCaseCorrectText"/> differs from its text
    /// only by case is replaced, in one auto-correct change.
    /// </summary>
    public abstract class AutoCaseCorrector : IAutoCorrector
    {
        /// <inheritdoc />
        public void AutoCorrect(TextSnapshotRange snapshotRange)
        {
            if (snapshotRange.IsDeleted)
            {
                return;
            }

            var snapshot = snapshotRange.Snapshot;
            var reader = snapshot.GetReader(snapshotRange.StartOffset);
            var change = snapshot.CreateTextChange(TextChangeTypes.AutoCorrect);
            var corrected = false;
            for (var token = reader.Token;
                 token != null && (token.StartOffset < snapshotRange.EndOffset || token.StartOffset == snapshotRange.StartOffset);
                 token = reader.Token)
            {
                var text = snapshot.GetSubstring(token.TextRange);
                var correctText = GetCaseCorrectText(snapshot, token);
                if (correctText != null && correctText != text && string.Equals(correctText, text, StringComparison.OrdinalIgnoreCase))
                {
                    change.ReplaceText(token.TextRange, correctText);
                    corrected = true;
                }

                if (!reader.GoToNextToken())
                {
                    break;
                }
            }

            if (corrected)
            {
                change.Apply();
            }
        }

        /// <summary>Returns the text <paramref name="token"/> should have, or null to leave it.</summary>
        protected abstract string GetCaseCorrectText(ITextSnapshot snapshot, IToken token);
    }
}
