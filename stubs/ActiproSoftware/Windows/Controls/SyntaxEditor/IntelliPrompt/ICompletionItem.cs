// Plain stand-in for the editor library's UI part (IntelliPrompt), written from 002's calls.
using System;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt
{
    /// <summary>An item of a completion list.</summary>
    public interface ICompletionItem
    {
        /// <summary>Gets the text shown and matched against the typed text.</summary>
        string Text { get; }
    }

    /// <summary>How a completion session matches the typed text against its items.</summary>
    [Flags]
    public enum CompletionMatchOptions
    {
        IgnoreCase = 1,
    }
}
