/*
 * The debugger's indicator glyph images, in the same resource set as the editor's item images (Images.cs). Each is a
 * blank 16×16 placeholder PNG shipped in this assembly's WPF resources, under the pack URI its name gives.
 */
using System;
using System.Windows.Media.Imaging;

namespace SRS.Resources
{
    public static partial class Images
    {
        /// <summary>The glyph of the line being edited while debugging.</summary>
        public static readonly Lazy<BitmapImage> Add16 = new Lazy<BitmapImage>(() => new BitmapImage(new Uri("pack://application:,,,/Zenrolia.Robotics.Language;component/Resources/Images/Add16.png", UriKind.Absolute)));

        /// <summary>The glyph of the next statement.</summary>
        public static readonly Lazy<BitmapImage> CurrentInstructionPointer16 = new Lazy<BitmapImage>(() => new BitmapImage(new Uri("pack://application:,,,/Zenrolia.Robotics.Language;component/Resources/Images/CurrentInstructionPointer16.png", UriKind.Absolute)));
    }
}
