// Part of the working replacement of the editor library (text model), written from 002's calls.
namespace ActiproSoftware.Text
{
    /// <summary>The kinds of text change; <see cref="ITextChangeType.Key"/> names each.</summary>
    public static class TextChangeTypes
    {
        public static readonly ITextChangeType AutoComplete = new TextChangeType("AutoComplete", "Auto-complete");
        public static readonly ITextChangeType AutoCorrect = new TextChangeType("AutoCorrect", "Auto-correct");
        public static readonly ITextChangeType AutoFormat = new TextChangeType("AutoFormat", "Auto-format");
        public static readonly ITextChangeType Backspace = new TextChangeType("Backspace", "Backspace");
        public static readonly ITextChangeType Custom = new TextChangeType("Custom", "Custom");
        public static readonly ITextChangeType Delete = new TextChangeType("Delete", "Delete");
        public static readonly ITextChangeType Enter = new TextChangeType("Enter", "Enter");
        public static readonly ITextChangeType Indent = new TextChangeType("Indent", "Indent");
        public static readonly ITextChangeType Paste = new TextChangeType("Paste", "Paste");
        public static readonly ITextChangeType Redo = new TextChangeType("Redo", "Redo");
        public static readonly ITextChangeType ReplaceAll = new TextChangeType("ReplaceAll", "Replace all");
        public static readonly ITextChangeType SetText = new TextChangeType("SetText", "Set text");
        public static readonly ITextChangeType Typing = new TextChangeType("Typing", "Typing");
        public static readonly ITextChangeType Undo = new TextChangeType("Undo", "Undo");

        private sealed class TextChangeType : ITextChangeType
        {
            public TextChangeType(string key, string description)
            {
                Key = key;
                Description = description;
            }

            public string Key { get; }
            public string Description { get; }
            public override string ToString() => Key;
        }
    }
}
