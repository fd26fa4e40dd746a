// Plain stand-in for the editor library's UI part (indicators), written from 002's calls.
using ActiproSoftware.Text.Implementation;

namespace ActiproSoftware.Text.Tagging.Implementation
{
    /// <summary>The indicator tag of the statement where the debugger stands.</summary>
    public class CurrentStatementIndicatorTag : IndicatorClassificationTagBase
    {
        public static readonly ClassificationType CurrentStatementClassificationType = new ClassificationType("CurrentStatement", "Current Statement");

        /// <inheritdoc />
        public override IClassificationType ClassificationType => CurrentStatementClassificationType;
    }

    /// <summary>The tagger of a document's current statement.</summary>
    public class CurrentStatementIndicatorTagger : IndicatorClassificationTaggerBase<CurrentStatementIndicatorTag>
    {
        public const string TaggerKey = "CurrentStatementIndicator";

        public CurrentStatementIndicatorTagger(ICodeDocument document)
            : base(TaggerKey, null, document, true)
        {
        }
    }
}
