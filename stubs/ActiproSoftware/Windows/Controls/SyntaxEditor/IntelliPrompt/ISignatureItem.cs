// Plain stand-in for the editor library's UI part (IntelliPrompt), written from 002's calls.
namespace ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt
{
    /// <summary>A signature shown by a parameter-info session.</summary>
    public interface ISignatureItem
    {
        /// <summary>Gets or sets the caller's object attached to the item.</summary>
        object Tag { get; set; }

        IContentProvider ContentProvider { get; }
    }
}
