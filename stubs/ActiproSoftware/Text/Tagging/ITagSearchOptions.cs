// Plain stand-in for the editor library's UI part (tagging), written from 002's calls.
namespace ActiproSoftware.Text.Tagging
{
    /// <summary>Options of a search for the next tagged range (the stand-in search takes none).</summary>
    public interface ITagSearchOptions<T> where T : ITag
    {
    }
}
