// Plain stand-in for the editor library's UI part (IntelliPrompt images), written from 002's calls.
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation
{
    /// <summary>The editor's common item images.</summary>
    public enum CommonImage
    {
        None,
        Template,
        MethodPublic,
        MethodProtected,
        MethodInternal,
        Keyword,
        FieldPublic,
        Operator,
        ConstantPublic,
        EnumerationPublic,
    }

    /// <summary>Gives a common image; the stand-in ships no images, so each is a blank 16×16 placeholder.</summary>
    public class CommonImageSourceProvider : IImageSourceProvider
    {
        private static ImageSource s_placeholder;

        public CommonImageSourceProvider(CommonImage image)
        {
            Image = image;
        }

        public CommonImage Image { get; }

        /// <inheritdoc />
        public ImageSource GetImageSource()
        {
            if (s_placeholder == null)
            {
                var bitmap = BitmapSource.Create(16, 16, 96, 96, PixelFormats.Pbgra32, null, new byte[16 * 16 * 4], 16 * 4);
                bitmap.Freeze();
                s_placeholder = bitmap;
            }
            return s_placeholder;
        }
    }

    /// <summary>Gives the image it was made with.</summary>
    public class DirectImageSourceProvider : IImageSourceProvider
    {
        private readonly ImageSource m_imageSource;

        public DirectImageSourceProvider(ImageSource imageSource)
        {
            m_imageSource = imageSource;
        }

        /// <inheritdoc />
        public ImageSource GetImageSource() => m_imageSource;
    }
}
