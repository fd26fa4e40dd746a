// Plain stand-in for the editor library's UI part (IntelliPrompt), written from 002's calls.
using System.Windows.Media;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt
{
    /// <summary>Makes the content shown by an IntelliPrompt popup.</summary>
    public interface IContentProvider
    {
        object GetContent();
    }

    /// <summary>Gives the image of an IntelliPrompt item.</summary>
    public interface IImageSourceProvider
    {
        ImageSource GetImageSource();
    }
}
