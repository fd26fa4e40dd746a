// Part of the working replacement of the editor library (its own interface texts), written from 002's calls.
namespace ActiproSoftware.Products.SyntaxEditor
{
    /// <summary>The names of the library's own interface texts.</summary>
    public enum SRName
    {
        CodeSnippetManagerDescriptionShortcutKey,
    }

    /// <summary>The library's own interface texts.</summary>
    public static class SR
    {
        public static string GetString(SRName name)
        {
            switch (name)
            {
                case SRName.CodeSnippetManagerDescriptionShortcutKey:
                    return "Shortcut";
                default:
                    return name.ToString();
            }
        }
    }
}
