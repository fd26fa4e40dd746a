// Plain stand-in for the editor library's UI part (IntelliPrompt), written from 002's calls.
using System.Collections.Generic;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt
{
    /// <summary>A folder of code snippets and subfolders.</summary>
    public interface ICodeSnippetFolder
    {
        string Name { get; set; }

        IList<ICodeSnippetFolder> Folders { get; }

        IList<ICodeSnippet> Items { get; }
    }

    /// <summary>What describes a code snippet.</summary>
    public interface ICodeSnippetMetadata
    {
        string Title { get; }

        string Description { get; }

        string Shortcut { get; }
    }

    /// <summary>A code snippet.</summary>
    public interface ICodeSnippet : ICodeSnippetMetadata
    {
    }
}
