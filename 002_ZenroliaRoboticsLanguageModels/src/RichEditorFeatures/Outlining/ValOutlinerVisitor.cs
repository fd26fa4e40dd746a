/*
 * Walks the AST and records a region for each if, else, else-if, for, while, do, switch, case and
 * default construct that has known offsets, recursing so nested blocks get their own regions. Most
 * regions take the AST node's range with the end pulled back by one. Else blocks have no AST node
 * of their own, so their start is found by scanning the text backwards for the else keyword. Nodes
 * are appended in visit order, with a parent before its children except for else regions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ActiproSoftware.Text;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Outlining;
using Zenrolia.Robotics.Language.Models.Language;
using Zenrolia.Robotics.Language.Models.Language.Grammars;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Outlining
{
    internal sealed class ValOutlinerVisitor : ValSyntaxVisitor
    {
        /// <summary>
        /// Compared against token ids when scanning backwards for the start of an else block.
        /// </summary>
        private const int ElseTokenId = 8;

        /// <summary>
        /// Reader over the parsed snapshot. Each else search repositions it, so it carries no
        /// meaning between visits.
        /// </summary>
        private ITextSnapshotReader Reader { get; }
        public IList<ValOutliningNode> OutlineNodes { get; }

        public ValOutlinerVisitor(ITextSnapshotReader reader)
        {
            Reader = reader ?? throw new ArgumentNullException(nameof(reader));
            OutlineNodes = new List<ValOutliningNode>();
        }

        /// <summary>
        /// IfStatement is walked by hand instead of through DefaultVisit so that its else block can
        /// get a separate region. Children are visited in this order: true statements, else-if
        /// sections, then false statements. The else region is added after everything nested inside
        /// it.
        /// </summary>
        public override void Visit(IfStatement node)
        {
            if (node.StartOffset.HasValue && node.EndOffset.HasValue)
            {
                // The end is pulled back by one, so an if spanning offsets 10 to 50 gives the
                // region 10 to 49.
                OutlineNodes.Add(new ValOutliningNode(node.StartOffset.Value, node.EndOffset.Value - 1, IfDefinition));
            }

            if (node.HasTrueStatements)
            {
                foreach (var st in node.TrueStatements)
                {
                    st.Accept(this);
                }
            }

            if (node.HasElseIfSections)
            {
                foreach (var elif in node.ElseIfSections)
                {
                    elif.Accept(this);
                }
            }

            if (node.HasFalseStatements)
            {
                foreach (var st in node.FalseStatements)
                {
                    st.Accept(this);
                }
            }

            // The search starts at the first false statement and finds the nearest preceding else
            // token. The region then runs from the reader's offset to one before the last false
            // statement's end. If that end is missing, the nullable arithmetic yields null and the
            // else token's own end is used.
            if (node.HasFalseStatements && node.FalseStatements[0].StartOffset.HasValue)
            {
                Reader.Offset = node.FalseStatements[0].StartOffset.Value;
                // When no else token is found, no else region is added.
                if (Reader.GoToPreviousToken(t => t.Id == ElseTokenId))
                {
                    var endOffset = node.FalseStatements.LastOrDefault()?.EndOffset - 1 ?? Reader.Token.EndOffset;
                    OutlineNodes.Add(new ValOutliningNode(Reader.Offset, endOffset, ElseDefinition));
                }
            }
        }

        /// <summary>
        /// Each remaining construct adds its own region and then visits its children, so nested
        /// constructs are outlined too.
        /// </summary>
        public override void Visit(ElseIfSection node)
        {
            AddOutlineNodeCore(node, ElseIfDefinition);
            DefaultVisit(node);
        }

        public override void Visit(ForStatement node)
        {
            AddOutlineNodeCore(node, ForDefinition);
            DefaultVisit(node);
        }

        public override void Visit(WhileStatement node)
        {
            AddOutlineNodeCore(node, WhileDefinition);
            DefaultVisit(node);
        }

        public override void Visit(SwitchStatement node)
        {
            AddOutlineNodeCore(node, SwitchDefinition);
            DefaultVisit(node);
        }

        public override void Visit(DoStatement node)
        {
            AddOutlineNodeCore(node, DoDefinition);
            DefaultVisit(node);
        }

        public override void Visit(CaseSection node)
        {
            AddOutlineNodeCore(node, CaseDefinition);
            DefaultVisit(node);
        }

        public override void Visit(DefaultCaseSection node)
        {
            AddOutlineNodeCore(node, DefaultDefinition);
            DefaultVisit(node);
        }

        /// <summary>
        /// Generic recursion into all children. It is used by the specific visits and by any node
        /// without an override, so constructs inside other nodes are still reached.
        /// </summary>
        protected override void DefaultVisit(IValAstNode node)
        {
            foreach (var child in node.GetChildren())
            {
                child.Accept(this);
            }
        }

        private static readonly ValOutliningNodeDefinition IfDefinition = new ValOutliningNodeDefinition("If");
        /// <summary>
        /// Internal so that ValOutlinerDescriptionVisitor can recognise else regions by comparing
        /// references.
        /// </summary>
        internal static readonly ValOutliningNodeDefinition ElseDefinition = new ValOutliningNodeDefinition("Else");
        private static readonly ValOutliningNodeDefinition ElseIfDefinition = new ValOutliningNodeDefinition("ElseIf");
        private static readonly ValOutliningNodeDefinition ForDefinition = new ValOutliningNodeDefinition("For");
        private static readonly ValOutliningNodeDefinition WhileDefinition = new ValOutliningNodeDefinition("While");
        private static readonly ValOutliningNodeDefinition DoDefinition = new ValOutliningNodeDefinition("Do");
        private static readonly ValOutliningNodeDefinition SwitchDefinition = new ValOutliningNodeDefinition("Switch");
        private static readonly ValOutliningNodeDefinition CaseDefinition = new ValOutliningNodeDefinition("Case");
        private static readonly ValOutliningNodeDefinition DefaultDefinition = new ValOutliningNodeDefinition("DefaultCase");

        /// <summary>
        /// A null definition throws. A null AST node, or one missing either offset, is skipped
        /// without error.
        /// </summary>
        private void AddOutlineNodeCore(IValAstNode astNode, IOutliningNodeDefinition nodeDefinition)
        {
            if (nodeDefinition == null)
            {
                throw new ArgumentNullException(nameof(nodeDefinition));
            }

            if (astNode == null)
                return;
            if (!astNode.StartOffset.HasValue || !astNode.EndOffset.HasValue) return;
            OutlineNodes.Add(new ValOutliningNode(astNode.StartOffset.Value, astNode.EndOffset.Value - 1, nodeDefinition));
        }
    }
}
