/*
 * Exposes the starting offset of a line as one integer.
 */
namespace Zenrolia.Robotics.Language.Models.Documents
{
    internal interface ISnapshotLine
    {
        int LineStartOffset { get; }
    }
}
