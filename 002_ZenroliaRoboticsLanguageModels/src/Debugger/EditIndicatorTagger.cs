/*
 * Tagger that supplies EditIndicatorTag ranges for a document under the key EditIndicator.
 */
using ActiproSoftware.Text;
using ActiproSoftware.Text.Tagging.Implementation;
using ActiproSoftware.Text.Utility;

namespace Zenrolia.Robotics.Language.Models.Debugger
{
    /// <summary>
    /// Represents a <see cref="ClassificationTaggerBase" /> that tags lines with <see
    /// cref="EditIndicatorTag" /> instances.
    /// </summary>
    public class EditIndicatorTagger : IndicatorClassificationTaggerBase<EditIndicatorTag>
    {
        /// <summary>
        /// The key that identifies this tagger.
        /// </summary>
        public const string TaggerKey = "EditIndicator";

        /// <summary>
        /// Placed after the tagger keyed CurrentStatementIndicator and after the read-only tagger,
        /// which is named through its constant so a renamed key stays in step.
        /// </summary>
        public EditIndicatorTagger(ICodeDocument document)
        : base(TaggerKey, new[]
        {
            new Ordering("CurrentStatementIndicator", OrderPlacement.After),
            new Ordering(ReadOnlyIndicatorTagger.TaggerKey, OrderPlacement.After)
            }, document, false)
        {
        }
    }
}
