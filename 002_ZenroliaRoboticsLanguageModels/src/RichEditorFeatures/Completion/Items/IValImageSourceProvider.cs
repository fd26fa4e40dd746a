/*
 * Supplies a WPF image source for a completion item.
 */
using System.Windows.Media;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items {
	internal interface IValImageSourceProvider {

		#region Methods

		ImageSource GetImageSource();

		#endregion
	}
}
