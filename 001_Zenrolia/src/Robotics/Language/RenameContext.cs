using System.Xml.Schema;

namespace Zenrolia.Robotics.Language
{
    /// <summary>
    /// Fixed value that identifies file renames.
    /// </summary>
    public enum RenameContext : int
    {
        FILE = 0x00546213,
    }
}
