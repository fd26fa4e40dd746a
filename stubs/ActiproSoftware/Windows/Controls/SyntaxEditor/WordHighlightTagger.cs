// Plain stand-in for the editor library's UI part (view taggers), written from 002's calls.
using System.Collections.Generic;
using System.Linq;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Text.Tagging;
using ActiproSoftware.Text.Tagging.Implementation;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
    /// <summary>View tagger that highlights the other occurrences of the word at the caret; the stand-in tags nothing.</summary>
    public class WordHighlightTagger : TaggerBase<IClassificationTag>
    {
        /// <summary>Gets the classification type of highlighted words.</summary>
        public static IClassificationType WordHighlightClassificationType { get; } = new ClassificationType("WordHighlight", "Highlighted word");

        public WordHighlightTagger(IEditorView view)
            : base("WordHighlight", null, view.SyntaxEditor.Document, false)
        {
        }

        /// <inheritdoc />
        public override IEnumerable<TagSnapshotRange<IClassificationTag>> GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object parameter)
        {
            return Enumerable.Empty<TagSnapshotRange<IClassificationTag>>();
        }
    }

    /// <summary>View tagger that highlights the delimiters matching the one at the caret; the stand-in tags nothing.</summary>
    public class DelimiterHighlightTagger : TaggerBase<IClassificationTag>
    {
        public DelimiterHighlightTagger(IEditorView view)
            : base("DelimiterHighlight", null, view.SyntaxEditor.Document, false)
        {
        }

        /// <inheritdoc />
        public override IEnumerable<TagSnapshotRange<IClassificationTag>> GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object parameter)
        {
            return Enumerable.Empty<TagSnapshotRange<IClassificationTag>>();
        }
    }
}
