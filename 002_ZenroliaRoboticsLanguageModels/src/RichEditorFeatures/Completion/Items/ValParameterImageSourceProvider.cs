/*
 * Supplies the lock data icon for parameters, read once from the image resources at construction.
 */
using System.Windows.Media;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items
{
    internal sealed class ValParameterImageSourceProvider : IValImageSourceProvider
    {
        private readonly ImageSource m_imageSource;

        public ValParameterImageSourceProvider()
        {
            m_imageSource = SRS.Resources.Images.DataLock16.Value;
        }

        public ImageSource GetImageSource()
        {
            return m_imageSource;
        }
    }
}
