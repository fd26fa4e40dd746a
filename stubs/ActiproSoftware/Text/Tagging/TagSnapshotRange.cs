// Plain stand-in for the editor library's UI part (tagging), written from 002's calls.
namespace ActiproSoftware.Text.Tagging
{
    /// <summary>A tag over a range of one snapshot.</summary>
    public class TagSnapshotRange<T> where T : ITag
    {
        public TagSnapshotRange(TextSnapshotRange snapshotRange, T tag)
        {
            SnapshotRange = snapshotRange;
            Tag = tag;
        }

        public TextSnapshotRange SnapshotRange { get; }

        public T Tag { get; }
    }
}
