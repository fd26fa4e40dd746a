// Plain stand-in for the editor library's UI part (tagging and classification), written from 002's calls.
namespace ActiproSoftware.Text
{
    /// <summary>
    /// A kind of text (keyword, comment, warning...) that highlighting styles are registered for.
    /// </summary>
    public interface IClassificationType
    {
        /// <summary>Gets the key that identifies the classification type.</summary>
        string Key { get; }

        /// <summary>Gets the description shown for the classification type.</summary>
        string Description { get; }
    }
}
