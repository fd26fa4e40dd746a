/*
 * The item images of the editor's resource set (completion, quick info, signatures). The images themselves are not in
 * the code: each is a blank 16×16 placeholder PNG shipped in this assembly's WPF resources (the csproj writes every file
 * under Resources/ into its .g.resources), under the pack URI its name gives.
 */
using System;
using System.Windows.Media.Imaging;

namespace SRS.Resources
{
    /// <summary>
    /// The editor's item images, each loaded on first use from this assembly's resources.
    /// </summary>
    public static partial class Images
    {
        /// <summary>A public global data.</summary>
        public static readonly Lazy<BitmapImage> Data16 = Load("Data16");

        /// <summary>A private global data, a local or a parameter.</summary>
        public static readonly Lazy<BitmapImage> DataLock16 = Load("DataLock16");

        /// <summary>A library.</summary>
        public static readonly Lazy<BitmapImage> VAL3Library16 = Load("VAL3Library16");

        /// <summary>A public program.</summary>
        public static readonly Lazy<BitmapImage> VAL3Program16 = Load("VAL3Program16");

        /// <summary>A private program.</summary>
        public static readonly Lazy<BitmapImage> Val3ProgramLock16 = Load("Val3ProgramLock16");

        /// <summary>
        /// Gives the image Resources/Images/<paramref name="name"/>.png of this assembly, loaded on first use.
        /// </summary>
        private static Lazy<BitmapImage> Load(string name)
        {
            return new Lazy<BitmapImage>(() => new BitmapImage(new Uri($"pack://application:,,,/Zenrolia.Robotics.Language;component/Resources/Images/{name}.png", UriKind.Absolute)));
        }
    }
}
