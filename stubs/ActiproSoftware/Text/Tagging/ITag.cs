// Plain stand-in for the editor library's UI part (tagging), written from 002's calls.
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;

namespace ActiproSoftware.Text.Tagging
{
    /// <summary>A piece of information attached to a range of text.</summary>
    public interface ITag
    {
    }

    /// <summary>A tag that gives its range a classification type (and so a highlighting style).</summary>
    public interface IClassificationTag : ITag
    {
        IClassificationType ClassificationType { get; }
    }

    /// <summary>A classification tag drawn as a squiggle line, with content shown on hover.</summary>
    public interface ISquiggleTag : IClassificationTag
    {
        IContentProvider ContentProvider { get; }
    }

    /// <summary>A tag shown as an indicator (breakpoint, current statement...) in the indicator margin.</summary>
    public interface IIndicatorTag : ITag
    {
    }
}
