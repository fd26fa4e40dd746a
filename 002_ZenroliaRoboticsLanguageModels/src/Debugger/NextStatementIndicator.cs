/*
 * Supplies the next-statement line indicator. The tag gives its range a shared classification and
 * builds a square pointer image as its glyph. The tagger holds these tags for a code document
 * under a fixed key, ordered after the BreakpointIndicator tagger.
 */
using ActiproSoftware.Text;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Text.Tagging;
using ActiproSoftware.Text.Tagging.Implementation;
using ActiproSoftware.Text.Utility;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using SRS.Resources;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenrolia.Robotics.Language.Models.Debugger
{
    public class NextStatementIndicatorTag : IndicatorClassificationTagBase
    {
        /// <summary>
        /// Shared by every tag instance, so all next-statement ranges get the same classification.
        /// </summary>
        public static readonly ClassificationType NextStatementClassificationType = new ClassificationType("NextStatement", "Call Return");

        /// <inheritdoc />
        public override FrameworkElement CreateGlyph(IEditorViewLine viewLine, TagSnapshotRange<IIndicatorTag> tagRange, Rect bounds)
        {
            //The image is square
            double size = Math.Max(8, Math.Min(16, Math.Round(Math.Min(bounds.Width, bounds.Height) - 2)));

            // Size is the smaller bound minus 2, rounded and clamped to 8–16. For example, a 20x14
            // bound gives 12.
            return new Image { Source = Images.CurrentInstructionPointer16.Value, UseLayoutRounding = true, Width = size, Height = size };
        }

        /// <inheritdoc />
        public override IClassificationType ClassificationType => NextStatementClassificationType;
    }

    public class NextStatementIndicatorTagger : IndicatorClassificationTaggerBase<NextStatementIndicatorTag>
    {
        public const string TaggerKey = "NextStatementIndicator";

        public NextStatementIndicatorTagger(ICodeDocument document)
            : base(TaggerKey, new[] { new Ordering("BreakpointIndicator", OrderPlacement.After), }, document, true)
        {
        }
    }
}
