using System.ComponentModel;

namespace Zenrolia.IO.Path
{
    /// <summary>
    /// File path seen through a resolved node, exposing both its logical form and its physical
    /// form.
    /// </summary>
    public interface INodePath : INotifyPropertyChanged
    {
        string logicalRootName { get; }
        string logicalFullPath { get; }
        string logicalDirectoryName { get; }
        string fullPath { get; }
        string fileNameWithoutExtension { get; }
        string fileName { get; set; }
        string extension { get; }
        string directoryName { get; }
        DependantNode node { get; }
        IPathResolver pathResolver { get; }
        bool isReadOnly { get; }
        /// <summary>
        /// Returns false when no relative path exists between the two paths, and the out value is
        /// then not meaningful.
        /// </summary>
        bool getRelativePath(INodePath x_nodePath, out string x_relativePath);
    }
}
