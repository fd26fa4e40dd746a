/*
 * Tagger that supplies ReadOnlyIndicatorTag ranges for a document under the key ReadOnlyIndicator.
 */
using ActiproSoftware.Text;
using ActiproSoftware.Text.Tagging.Implementation;
using ActiproSoftware.Text.Utility;

namespace Zenrolia.Robotics.Language.Models.Debugger
{
    /// <summary>
    /// Represents a <see cref="ClassificationTaggerBase" /> that tags read-only regions with <see
    /// cref="ReadOnlyIndicatorTag" /> instances.
    /// </summary>
    public class ReadOnlyIndicatorTagger : IndicatorClassificationTaggerBase<ReadOnlyIndicatorTag>
    {
        /// <summary>
        /// The key that identifies this tagger.
        /// </summary>
        public const string TaggerKey = "ReadOnlyIndicator";

        /// <summary>
        /// Ordered before the tagger keyed BreakpointIndicator; the edit tagger in turn orders
        /// itself after this one through TaggerKey.
        /// </summary>
        public ReadOnlyIndicatorTagger(ICodeDocument document)
        : base(TaggerKey, new[] { new Ordering("BreakpointIndicator", OrderPlacement.Before) }, document, false)
        {
        }
    }
}
