using Zenrolia.IO.Path;
using Zenrolia.Robotics.Language;
using Zenrolia.IO;

namespace Zenrolia.Robotics.Language
{
    /// <summary>
    /// Library path in its plain, logical and full forms.
    /// </summary>
    public interface ILibraryNodePath
    {
        string path { get; }
        string logicalPath { get; }
        string fullPath { get; }
    }
}
