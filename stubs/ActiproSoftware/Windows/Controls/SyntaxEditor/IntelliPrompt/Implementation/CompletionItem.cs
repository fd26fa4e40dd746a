// Plain stand-in for the editor library's UI part (IntelliPrompt), written from 002's calls.
namespace ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation
{
    /// <summary>An item of a completion list, with its image, description and the texts committing inserts.</summary>
    public class CompletionItem : ICompletionItem
    {
        public CompletionItem(string text, IImageSourceProvider imageSourceProvider)
            : this(text, imageSourceProvider, null)
        {
        }

        public CompletionItem(string text, IImageSourceProvider imageSourceProvider, IContentProvider descriptionProvider)
            : this(text, imageSourceProvider, descriptionProvider, null, null, null)
        {
        }

        public CompletionItem(string text, IImageSourceProvider imageSourceProvider, IContentProvider descriptionProvider, string autoCompletePreText, string autoCompletePostText, object tag)
        {
            Text = text;
            ImageSourceProvider = imageSourceProvider;
            DescriptionProvider = descriptionProvider;
            AutoCompletePreText = autoCompletePreText;
            AutoCompletePostText = autoCompletePostText;
            Tag = tag;
        }

        /// <inheritdoc />
        public string Text { get; set; }

        public IImageSourceProvider ImageSourceProvider { get; set; }

        public IContentProvider DescriptionProvider { get; set; }

        /// <summary>Gets or sets the text inserted before the caret on commit (the item's text when null).</summary>
        public string AutoCompletePreText { get; set; }

        /// <summary>Gets or sets the text inserted after the caret on commit.</summary>
        public string AutoCompletePostText { get; set; }

        public object Tag { get; set; }
    }
}
