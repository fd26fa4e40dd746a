// Plain stand-in for the editor library's UI part (code snippets), written from 002's calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation
{
    /// <summary>A folder of code snippets and subfolders.</summary>
    public class CodeSnippetFolder : ICodeSnippetFolder
    {
        public CodeSnippetFolder(string name)
        {
            Name = name;
        }

        /// <inheritdoc />
        public string Name { get; set; }

        /// <inheritdoc />
        public IList<ICodeSnippetFolder> Folders { get; } = new List<ICodeSnippetFolder>();

        /// <inheritdoc />
        public IList<ICodeSnippet> Items { get; } = new List<ICodeSnippet>();

        /// <summary>
        /// Loads the folder at <paramref name="path"/>: the snippets of its "*.snippet" files (XML with Header/Title, Shortcut
        /// and Description, and Code elements whose Language, when given, is <paramref name="language"/>) and its subfolders.
        /// </summary>
        public static ICodeSnippetFolder LoadFrom(string path, string language)
        {
            var folder = new CodeSnippetFolder(Path.GetFileName(path.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)));
            foreach (var file in Directory.GetFiles(path, "*.snippet").OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
            {
                foreach (var snippet in XDocument.Load(file).Descendants().Where(e => e.Name.LocalName == "CodeSnippet"))
                {
                    var codeLanguage = snippet.Descendants().FirstOrDefault(e => e.Name.LocalName == "Code")?.Attribute("Language")?.Value;
                    if (codeLanguage == null || string.Equals(codeLanguage, language, StringComparison.OrdinalIgnoreCase))
                    {
                        folder.Items.Add(new CodeSnippet(HeaderValue(snippet, "Title"), HeaderValue(snippet, "Description"), HeaderValue(snippet, "Shortcut")));
                    }
                }
            }

            foreach (var directory in Directory.GetDirectories(path).OrderBy(d => d, StringComparer.OrdinalIgnoreCase))
            {
                folder.Folders.Add(LoadFrom(directory, language));
            }
            return folder;
        }

        private static string HeaderValue(XElement snippet, string name)
        {
            return snippet.Elements().FirstOrDefault(e => e.Name.LocalName == "Header")?.Elements().FirstOrDefault(e => e.Name.LocalName == name)?.Value;
        }
    }

    /// <summary>A code snippet as its file describes it.</summary>
    public class CodeSnippet : ICodeSnippet
    {
        public CodeSnippet(string title, string description, string shortcut)
        {
            Title = title;
            Description = description;
            Shortcut = shortcut;
        }

        /// <inheritdoc />
        public string Title { get; }

        /// <inheritdoc />
        public string Description { get; }

        /// <inheritdoc />
        public string Shortcut { get; }
    }

    /// <summary>Language service holding the code snippets.</summary>
    public class CodeSnippetProvider
    {
        public ICodeSnippetFolder RootFolder { get; set; }
    }
}
