// Plain stand-in for the editor library's UI part (tagging), written from 002's calls.
using System.Collections.Generic;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

namespace ActiproSoftware.Text.Tagging.Implementation
{
    /// <summary>Tags the parse errors of the document's parse data with squiggles that show the error description.</summary>
    public class ParseErrorTagger : TaggerBase<ISquiggleTag>
    {
        private static readonly IClassificationType SyntaxErrorClassificationType = new ClassificationType("SyntaxError", "Syntax Error");

        public ParseErrorTagger(ICodeDocument document)
            : base("ParseError", null, document, true)
        {
        }

        /// <inheritdoc />
        public override IEnumerable<TagSnapshotRange<ISquiggleTag>> GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object parameter)
        {
            if (!(Document.ParseData is IParseErrorProvider provider) || provider.Errors == null || provider.Snapshot == null)
            {
                yield break;
            }

            foreach (var error in provider.Errors)
            {
                var errorRange = new TextSnapshotRange(provider.Snapshot, provider.Snapshot.PositionRangeToTextRange(error.PositionRange));
                foreach (var snapshotRange in snapshotRanges)
                {
                    var range = errorRange.TranslateTo(snapshotRange.Snapshot, TextRangeTrackingModes.Default);
                    if (!range.IsDeleted && range.StartOffset <= snapshotRange.EndOffset && range.EndOffset >= snapshotRange.StartOffset)
                    {
                        var tag = new SquiggleTag
                        {
                            ClassificationType = SyntaxErrorClassificationType,
                            ContentProvider = new PlainTextContentProvider(error.Description)
                        };
                        yield return new TagSnapshotRange<ISquiggleTag>(range, tag);
                        break;
                    }
                }
            }
        }
    }
}
