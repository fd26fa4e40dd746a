using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenrolia.Robotics.Language.Views
{
    /// <summary>
    /// The quick-info tooltip: the symbol's image, then its description.
    /// </summary>
    public class QuickInfoView : ContentControl
    {
        /// <summary>
        /// The <see cref="ImageSource"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ImageSourceProperty =
            DependencyProperty.Register(nameof(ImageSource), typeof(ImageSource), typeof(QuickInfoView));

        /// <summary>
        /// Initializes a new instance of the <see cref="QuickInfoView"/> class.
        /// </summary>
        public QuickInfoView()
        {
            var panel = new FrameworkElementFactory(typeof(StackPanel));
            panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);

            var image = new FrameworkElementFactory(typeof(Image));
            image.SetValue(Image.StretchProperty, Stretch.None);
            image.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Top);
            image.SetValue(FrameworkElement.MarginProperty, new Thickness(0, 0, 4, 0));
            image.SetBinding(Image.SourceProperty, new System.Windows.Data.Binding(nameof(ImageSource)) { RelativeSource = System.Windows.Data.RelativeSource.TemplatedParent });
            panel.AppendChild(image);
            panel.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter)));

            Template = new ControlTemplate(typeof(QuickInfoView)) { VisualTree = panel };
        }

        /// <summary>
        /// Gets or sets the image shown before the description.
        /// </summary>
        public ImageSource ImageSource
        {
            get { return (ImageSource)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }
    }
}
