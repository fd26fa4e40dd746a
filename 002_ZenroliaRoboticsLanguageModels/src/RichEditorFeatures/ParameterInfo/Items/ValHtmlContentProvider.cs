/*
 * Supplies the images that the editor's HTML tooltip content refers to. Image sources that name
 * one of three item-image values map to the editor's shared glyphs. Constants are shown with the
 * enumeration glyph. Any other source is loaded as a resource of the application assembly.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Images;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.ParameterInfo.Items
{
    using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

    internal sealed class ValHtmlContentProvider : HtmlContentProvider
    {
        public ValHtmlContentProvider(string htmlSnippet)
        : base(htmlSnippet)
        {
        }

        /// <summary>
        /// Called with each image source found in the HTML. The returned Image keeps the bitmap's
        /// natural size because Stretch is None.
        /// </summary>
        protected override Image GetImage(string source)
        {
            System.Windows.Media.ImageSource imageSource;

            // A plain string.Equals against the enum's ToString text is an ordinal, case-sensitive
            // match, so the HTML must carry the exact member name.
            if (source.Equals(ItemImage.MethodPublic.ToString()))
                imageSource = new CommonImageSourceProvider(CommonImage.MethodPublic).GetImageSource();
            else if (source.Equals(ItemImage.FieldPublic.ToString()))
                imageSource = new CommonImageSourceProvider(CommonImage.FieldPublic).GetImageSource();
            else if (source.Equals(ItemImage.ConstantPublic.ToString()))
                imageSource = new CommonImageSourceProvider(CommonImage.EnumerationPublic).GetImageSource();
            else
                imageSource = new BitmapImage(new Uri("pack://application:,,," + source, UriKind.RelativeOrAbsolute));

            return new Image() { Source = imageSource, Stretch = System.Windows.Media.Stretch.None };
        }
    }
}
