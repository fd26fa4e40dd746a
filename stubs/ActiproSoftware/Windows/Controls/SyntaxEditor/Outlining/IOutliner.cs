// Plain stand-in for the editor library's UI part (outlining), written from 002's calls.
using System.Collections.Generic;
using ActiproSoftware.Text;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Outlining
{
    /// <summary>Language service that gives the collapsible regions (outlining nodes) of a snapshot.</summary>
    public interface IOutliner
    {
        /// <summary>Gets when the editor asks again for the outlining source.</summary>
        AutomaticOutliningUpdateTrigger UpdateTrigger { get; }

        IOutliningSource GetOutliningSource(ITextSnapshot snapshot);
    }

    /// <summary>When an outliner's source is asked for again.</summary>
    public enum AutomaticOutliningUpdateTrigger
    {
        /// <summary>When the document's parse data changed.</summary>
        ParseDataChanged,
    }

    /// <summary>The outlining nodes of a snapshot.</summary>
    public interface IOutliningSource
    {
        ITextSnapshot Snapshot { get; }

        IEnumerable<IOutliningNode> Nodes { get; }
    }

    /// <summary>A collapsible region.</summary>
    public interface IOutliningNode
    {
        IOutliningNodeDefinition Definition { get; }

        TextSnapshotRange SnapshotRange { get; }
    }

    /// <summary>The kind of an outlining node, and what it shows when collapsed.</summary>
    public interface IOutliningNodeDefinition
    {
        string Key { get; }

        object GetCollapsedContent(IOutliningNode node);
    }
}
