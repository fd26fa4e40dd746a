/*
 * Adapts an ItemImage to both Actipro's IImageSourceProvider and the program's
 * IValImageSourceProvider. The constructor converts the enum once and builds a
 * CommonImageSourceProvider. GetImageSource forwards to that provider.
 */
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Images;
using System.Windows.Media;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items
{
	public sealed class ValCommonImageSource : IImageSourceProvider, IValImageSourceProvider
	{
		private readonly CommonImageSourceProvider m_commonImageSource;
		private readonly ItemImageConverter m_imageConverter = new ItemImageConverter();

		public ValCommonImageSource(ItemImage image)
		{
			m_commonImageSource = new CommonImageSourceProvider(m_imageConverter.ConvertToActiproEnum(image));
		}

		public ImageSource GetImageSource()
		{
			return m_commonImageSource.GetImageSource();
		}
	}
}
