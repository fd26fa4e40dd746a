// Plain stand-in for the editor library's UI part (indicators), written from 002's calls.
using ActiproSoftware.Text.Implementation;

namespace ActiproSoftware.Text.Tagging.Implementation
{
    /// <summary>The indicator tag of a breakpoint.</summary>
    public class BreakpointIndicatorTag : IndicatorClassificationTagBase
    {
        public static readonly ClassificationType BreakpointClassificationType = new ClassificationType("Breakpoint");

        public BreakpointIndicatorTag()
        {
            IsEnabled = true;
        }

        /// <summary>Gets or sets whether the breakpoint is enabled.</summary>
        public bool IsEnabled { get; set; }

        /// <summary>Gets or sets the caller's object attached to the breakpoint.</summary>
        public object Tag { get; set; }

        /// <inheritdoc />
        public override IClassificationType ClassificationType => BreakpointClassificationType;
    }

    /// <summary>The tagger of a document's breakpoints.</summary>
    public class BreakpointIndicatorTagger : IndicatorClassificationTaggerBase<BreakpointIndicatorTag>
    {
        public const string TaggerKey = "BreakpointIndicator";

        public BreakpointIndicatorTagger(ICodeDocument document)
            : base(TaggerKey, null, document, true)
        {
        }
    }
}
