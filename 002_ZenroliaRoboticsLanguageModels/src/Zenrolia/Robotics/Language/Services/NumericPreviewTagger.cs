/*
 * Puts a warning squiggle under tokens of one particular id whose text cannot be parsed as a
 * double. The static constructor registers the highlight style for the Warning classification once
 * per type. GetTags then scans each requested range token by token with a single reader and yields
 * a tag whose hover text is the translated out-of-range message.
 */
using System.Collections.Generic;
using System.Linq;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Tagging;
using ActiproSoftware.Text.Tagging.Implementation;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using Zenrolia.Robotics.Language.Models.Language;

namespace Zenrolia.Robotics.Language.Services
{
    /// <summary>
    /// Tagger that flags numeric values which are out of range
    /// </summary>
    internal class NumericPreviewTagger : TaggerBase<ISquiggleTag>
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        ///
        /// <param name="document">Document on which tagger will operate</param>
        public NumericPreviewTagger(ICodeDocument document)
            : base("NumericPreview", null, document, true)
        {
        }

        #endregion

        /// <summary>
        /// Static constructor
        /// </summary>
        static NumericPreviewTagger()
        {
            // Runs once, before the first instance is created, so the Warning style is registered
            // before any squiggle from this tagger is shown.
            AmbientHighlightingStyleRegistry.Instance.Register(ClassificationTypes.Warning, 
                new HighlightingStyle(System.Windows.Media.Brushes.MidnightBlue));
        }

        #region GetTags

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        ///
        /// <param name="snapshotRanges"><inheritdoc/></param>
        /// <param name="parameter"><inheritdoc/></param>
        ///
        /// <returns><inheritdoc/></returns>
        public override IEnumerable<TagSnapshotRange<ISquiggleTag>> GetTags(
            NormalizedTextSnapshotRangeCollection snapshotRanges, object parameter)
        {
            if (snapshotRanges == null)
            {
                yield break;
            }

            // With no ranges there is no snapshot to build a reader from, and First below would
            // throw.
            if (!snapshotRanges.Any())
            {
                yield break;
            }

            // One reader is created from the first range's snapshot and then repositioned to each
            // range's start instead of being rebuilt.
            var l_reader = snapshotRanges.First().Snapshot.GetReader(0);
            foreach (var l_snapshotRange in snapshotRanges)
            {
                l_reader.Offset = l_snapshotRange.StartOffset;
                // The do-while checks the token at the start offset before any move. The offset
                // test runs before GoToNextToken, so the reader stops advancing once it reaches
                // the range end.
                do
                {
                    // return the tag and text range
                    if (l_reader.Token?.Id == ValTokenId.Number
                        && !double.TryParse(l_reader.TokenText, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out _))
                    {
                        // Reached when TryParse rejects the text. The invariant culture with
                        // NumberStyles.Float fixes the decimal separator to '.', whatever the
                        // user's locale, and on .NET Framework a value beyond double's range fails
                        // to parse, so "1e999" is flagged while "1.5e3" is not.
                        string l_content = TranslationManager.Translate("Value '{0}' is out of range.", new object[] { l_reader.TokenText });
                        var l_tag = new SquiggleTag { ClassificationType = ClassificationTypes.Warning, ContentProvider = new PlainTextContentProvider(l_content) };
                        yield return new TagSnapshotRange<ISquiggleTag>(
                           TextSnapshotRange.FromSpan(l_snapshotRange.Snapshot, l_reader.Token.StartOffset, l_reader.Token.Length), l_tag);
                    }
                } while (l_reader.Offset < l_snapshotRange.EndOffset && l_reader.GoToNextToken());
            }
        }

        #endregion
    }
}
