// Plain stand-in for the editor library's UI part (tagging), written from 002's calls.
namespace ActiproSoftware.Text.Tagging
{
    /// <summary>A tag over a range that follows the text from version to version.</summary>
    public class TagVersionRange<T> where T : ITag
    {
        public TagVersionRange(ITextVersionRange versionRange, T tag)
        {
            VersionRange = versionRange;
            Tag = tag;
        }

        /// <summary>Gets the range; translate it to a snapshot to get its offsets there.</summary>
        public ITextVersionRange VersionRange { get; }

        public T Tag { get; }
    }
}
