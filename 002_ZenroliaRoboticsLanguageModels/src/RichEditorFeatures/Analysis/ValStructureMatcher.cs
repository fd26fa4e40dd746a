/*
 * Finds matching structure keywords for the editor. For an offset in a program document with a
 * parsed syntax tree, the offset is mapped onto the parsed snapshot and the innermost node there
 * is found. A visitor then yields the opening and closing keyword tokens of that node, such as
 * begin/end, while/endwhile and do/until. Any case the tree can't serve, including node kinds
 * without a keyword pair, falls back to the base matcher, which handles brackets using the token
 * ids set in the constructor.
 */
using System.Collections.Generic;
using System.Linq;

using ActiproSoftware.Text;
using ITextSnapshot = ActiproSoftware.Text.ITextSnapshot;
using TextSnapshotOffset = ActiproSoftware.Text.TextSnapshotOffset;
using ActiproSoftware.Text.Analysis;
using ActiproSoftware.Text.Analysis.Implementation;
using ActiproSoftware.Text.Lexing;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Windows.Extensions;

using Zenrolia.Robotics.Language.Models.Documents;
using Zenrolia.Robotics.Language.Models.Language;
using Zenrolia.Robotics.Language.Models.Language.Grammars;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Analysis
{
    internal class ValStructureMatcher : StructureMatcher
    {
        /// <summary>
        /// Maps each statement node type to its keyword pair and yields at most two token ranges,
        /// each only if found. The snapshot passed in must be the one the tree was parsed from, or
        /// node offsets won't line up with tokens.
        /// </summary>
        private sealed class Visitor : ValSyntaxVisitor<IEnumerable<StructureMatchResult>>
        {
            private ITextSnapshot Snapshot { get; }

            public Visitor(ITextSnapshot snapshot)
            {
                Snapshot = snapshot;
            }

            public override IEnumerable<StructureMatchResult> Visit(RoutineBody node) =>
                DefaultStatement(node, ValTokenId.Begin, ValTokenId.End);

            public override IEnumerable<StructureMatchResult> Visit(WhileStatement node) =>
                DefaultStatement(node, ValTokenId.While, ValTokenId.EndWhile);

            public override IEnumerable<StructureMatchResult> Visit(ForStatement node) =>
                DefaultStatement(node, ValTokenId.For, ValTokenId.EndFor);

            public override IEnumerable<StructureMatchResult> Visit(SwitchStatement node) =>
                DefaultStatement(node, ValTokenId.Switch, ValTokenId.EndSwitch);

            /// <summary>
            /// Case and default sections close on the break token rather than on a dedicated end
            /// keyword.
            /// </summary>
            public override IEnumerable<StructureMatchResult> Visit(CaseSection node) =>
                DefaultStatement(node, ValTokenId.Case, ValTokenId.Break);

            public override IEnumerable<StructureMatchResult> Visit(DefaultCaseSection node) =>
                DefaultStatement(node, ValTokenId.Default, ValTokenId.Break);

            public override IEnumerable<StructureMatchResult> Visit(IfStatement node) =>
                DefaultStatement(node, ValTokenId.If, ValTokenId.EndIf);

            /// <summary>
            /// Same two steps as DefaultStatement, with Do and Until as the pair.
            /// </summary>
            public override IEnumerable<StructureMatchResult> Visit(DoStatement node)
            {
                if (node.StartOffset.HasValue)
                {
                    var reader = Snapshot.GetReader(node.StartOffset.Value);

                    if (reader.Token != null && reader.Token.Id == ValTokenId.Do)
                    {
                        yield return ToMatchResult(reader.Token);
                    }
                }

                if (node.EndOffset.HasValue)
                {
                    var reader = Snapshot.GetReader(node.EndOffset.Value);
                    reader.GoToPreviousTokenWithId(ValTokenId.Until);

                    if (reader.Token != null && reader.Token.Id == ValTokenId.Until)
                    {
                        yield return ToMatchResult(reader.Token);
                    }
                }
            }

            /// <summary>
            /// The opening token counts only if it sits exactly at the node's start. The closing
            /// token is searched backwards from the node's end, and if no token with endId is
            /// found, the Id check drops it. Results are produced lazily, when the caller
            /// enumerates them.
            /// </summary>
            private IEnumerable<StructureMatchResult> DefaultStatement(IAstNode node, int startId, int endId)
            {
                if (node.StartOffset.HasValue)
                {
                    var reader = Snapshot.GetReader(node.StartOffset.Value);

                    if (reader.Token != null && reader.Token.Id == startId)
                    {
                        yield return ToMatchResult(reader.Token);
                    }
                }

                if (node.EndOffset.HasValue)
                {
                    var reader = Snapshot.GetReader(node.EndOffset.Value);
                    reader.GoToPreviousTokenWithId(endId);

                    if (reader.Token != null && reader.Token.Id == endId)
                    {
                        yield return ToMatchResult(reader.Token);
                    }
                }
            }

            private StructureMatchResult ToMatchResult(IToken token) =>
                new StructureMatchResult(new TextSnapshotRange(Snapshot, token.StartOffset, token.EndOffset));

            /// <summary>
            /// Nodes without a keyword pair give no matches, which makes Match fall back to the
            /// base matcher.
            /// </summary>
            protected override IEnumerable<StructureMatchResult> DefaultVisit(IValAstNode node) => Enumerable.Empty<StructureMatchResult>();
        }

        public ValStructureMatcher()
        {
            OpenSquareBraceTokenId = ValTokenId.SquareBracketLeft; // []
            OpenCurlyBraceTokenId = ValTokenId.BracketLeft; // {}
            OpenParenthesisTokenId = ValTokenId.BraceLeft; // ()
        }

        public override IStructureMatchResultSet Match(TextSnapshotOffset snapshotOffset, IStructureMatchOptions options)
        {
            if (!(snapshotOffset.Snapshot.Document is IProgramDocument progDocument))
            {
                return base.Match(snapshotOffset, options);
            }

            var parseData = progDocument.ValParseData;

            // Without parse data or a tree, only bracket matching from the base class is possible.
            if (parseData?.Ast == null)
            {
                return base.Match(snapshotOffset, options);
            }

            var snapshot = parseData.Snapshot.ToActipro();
            // Tree offsets belong to the parsed snapshot, which can be older than the one being
            // edited, so the offset is translated back. If the text there was deleted meanwhile,
            // there is no node to match.
            var offset = snapshotOffset.TranslateTo(snapshot, TextOffsetTrackingMode.Negative);
            if (offset.IsDeleted) return base.Match(snapshotOffset, options);

            var reader = snapshot.GetReader(offset.Offset);

            // On whitespace no keyword lookup is tried, and the base matcher handles the offset.
            if (!reader.IsCharacterWhitespace)
            {
                // At a token's start the lookup moves to that token's end. For example, a token
                // spanning 10 to 15 is looked up at 15.
                if (reader.IsAtTokenStart)
                {
                    offset = new TextSnapshotOffset(snapshot, reader.Token.EndOffset);
                }

                var node = parseData.Ast.FindDescendantNode(offset.Offset);

                if (node != null)
                {
                    var visitor = new Visitor(snapshot);

                    var matches = new StructureMatchResultCollection();
                    // Enumerating here is what runs the visitor's lazy results.
                    matches.AddRange(node.Accept(visitor));

                    // An empty result also falls through to the base matcher below.
                    if (matches.Count > 0)
                    {
                        return new StructureMatchResultSet(matches);
                    }
                }
            }

            return base.Match(snapshotOffset, options);
        }
    }
}
