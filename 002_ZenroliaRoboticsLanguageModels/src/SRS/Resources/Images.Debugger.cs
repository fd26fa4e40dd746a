/*
 * The debugger's indicator glyph images, in the same resource set as the editor's item images (Images.cs): each is a
 * blank 16×16 placeholder PNG shipped in this assembly's WPF resources, under the pack URI its name gives.
 */
using System;
using System.Windows.Media.Imaging;

namespace SRS.Resources
{
    public static partial class Images
    {
        /// <summary>The line being edited while debugging.</summary>
        public static readonly Lazy<BitmapImage> Add16 = Load("Add16");

        /// <summary>The next statement.</summary>
        public static readonly Lazy<BitmapImage> CurrentInstructionPointer16 = Load("CurrentInstructionPointer16");
    }
}
