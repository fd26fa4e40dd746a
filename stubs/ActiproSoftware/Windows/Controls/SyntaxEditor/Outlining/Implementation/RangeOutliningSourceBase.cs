// Plain stand-in for the editor library's UI part (outlining), written from 002's calls.
using System.Collections.Generic;
using System.Linq;
using ActiproSoftware.Text;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Outlining.Implementation
{
    /// <summary>An outlining source built from ranges of a snapshot, which can be moved to a later snapshot.</summary>
    public abstract class RangeOutliningSourceBase : IOutliningSource
    {
        private readonly List<OutliningNode> m_nodes = new List<OutliningNode>();

        protected RangeOutliningSourceBase(ITextSnapshot snapshot)
        {
            Snapshot = snapshot;
        }

        /// <inheritdoc />
        public ITextSnapshot Snapshot { get; private set; }

        /// <inheritdoc />
        public IEnumerable<IOutliningNode> Nodes => m_nodes.ToList();

        /// <summary>Adds a node over <paramref name="textRange"/> of <see cref="Snapshot"/>.</summary>
        protected void AddNode(TextRange textRange, IOutliningNodeDefinition definition)
        {
            m_nodes.Add(new OutliningNode(definition, new TextSnapshotRange(Snapshot, textRange)));
        }

        /// <summary>Moves the nodes to <paramref name="snapshot"/>, dropping those whose text was deleted.</summary>
        public void TranslateTo(ITextSnapshot snapshot)
        {
            if (snapshot == null || snapshot == Snapshot)
            {
                return;
            }

            var nodes = m_nodes.Select(node => new OutliningNode(node.Definition, node.SnapshotRange.TranslateTo(snapshot, TextRangeTrackingModes.Default)))
                .Where(node => !node.SnapshotRange.IsDeleted).ToList();
            m_nodes.Clear();
            m_nodes.AddRange(nodes);
            Snapshot = snapshot;
        }

        private sealed class OutliningNode : IOutliningNode
        {
            public OutliningNode(IOutliningNodeDefinition definition, TextSnapshotRange snapshotRange)
            {
                Definition = definition;
                SnapshotRange = snapshotRange;
            }

            public IOutliningNodeDefinition Definition { get; }

            public TextSnapshotRange SnapshotRange { get; }
        }
    }
}
