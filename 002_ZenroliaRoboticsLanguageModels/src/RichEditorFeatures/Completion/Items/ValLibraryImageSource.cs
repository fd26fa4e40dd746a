/*
 * Supplies the library icon, read once from the image resources at construction.
 */
using System.Windows.Media;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items
{
    internal sealed class ValLibraryImageSource : IValImageSourceProvider
    {
        private readonly ImageSource m_imageSource;

        public ValLibraryImageSource()
        {
            m_imageSource = SRS.Resources.Images.VAL3Library16.Value;
        }

        public ImageSource GetImageSource()
        {
            return m_imageSource;
        }
    }
}
