/*
 * Picks a data icon from accessibility: anything other than Public gets the lock image. The image
 * is read once at construction.
 */
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items
{
	internal sealed class ValDataImageSourceProvider : IValImageSourceProvider
	{
		private readonly BitmapImage m_image;

		public ValDataImageSourceProvider(Accessibility dataAccessibility)
		{
			m_image = (dataAccessibility != Accessibility.Public) ? SRS.Resources.Images.DataLock16.Value : SRS.Resources.Images.Data16.Value;
		}

		public ImageSource GetImageSource()
		{
			return m_image;
		}
	}
}
