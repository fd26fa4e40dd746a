/*
 * Base for completion entries. It passes a name, an image and an optional HTML description to
 * Actipro's CompletionItem, and keeps the name and description for the program's
 * IValCompletionItem. One constructor takes an ItemImage and gives no description. Another takes
 * an ItemImage plus HTML. The third takes a custom image provider, whose image is fetched once at
 * construction and wrapped in a DirectImageSourceProvider.
 */
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Formatters;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Images;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items
{
    internal abstract class ValCompletionItem : CompletionItem, IValCompletionItem
    {
        /// <summary>
        /// A single instance shared by every subclass. It is static so that the subclasses' static
        /// description builders can use it while the base constructor call is being evaluated.
        /// </summary>
        protected static readonly HtmlFormatter HtmlFormatter = new HtmlFormatter();

        public string Name { get; }
        public string Description { get; }

        protected ValCompletionItem(string name, ItemImage itemImage)
			: base(name, new ValCommonImageSource(itemImage))
        {
            Name = name;
            // Entries built without HTML expose an empty string as Description, not null.
            Description = string.Empty;
        }

        protected ValCompletionItem(string name, ItemImage itemImage, string htmlDescription)
			: base(name, new ValCommonImageSource(itemImage), new HtmlContentProvider(htmlDescription))
        {
            Name = name;
            Description = htmlDescription;
        }

        protected ValCompletionItem(string name, IValImageSourceProvider imageSource, string htmlDescription)
            : base(name, new DirectImageSourceProvider(imageSource.GetImageSource()), new HtmlContentProvider(htmlDescription))
        {
            Name = name;
            Description = htmlDescription;
        }
    }
}
