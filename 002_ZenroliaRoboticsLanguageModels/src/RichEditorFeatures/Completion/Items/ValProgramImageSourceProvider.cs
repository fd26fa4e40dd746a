/*
 * Picks a program icon from accessibility: anything other than Public gets the locked program
 * image. It also exposes the path part of that bitmap's source URI as ImageName, which is set in
 * the constructor.
 */
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items
{
	internal sealed class ValProgramImageSourceProvider : IValImageSourceProvider
	{
		public string ImageName { get; }
		private readonly BitmapImage m_image;

		public ValProgramImageSourceProvider(Accessibility programAccessibility)
		{
			m_image = programAccessibility != Accessibility.Public ? SRS.Resources.Images.Val3ProgramLock16.Value : SRS.Resources.Images.VAL3Program16.Value;
			ImageName = m_image.UriSource.AbsolutePath;
		}

		public ImageSource GetImageSource()
		{
			return m_image;
		}
	}
}
