using System;
using Zenrolia.IO.Path;
using Zenrolia.Robotics.Language.Serialization;

namespace Zenrolia.Robotics.Language
{
    /// <summary>
    /// Path of a library as the application file writes it, with the logical and physical full
    /// paths of the library's application file it stands for. A path to a directory stands for the
    /// application file of the same name inside it.
    /// </summary>
    [Serializable]
    public sealed class LibraryNodePath : ILibraryNodePath
    {
        [NonSerialized]
        private readonly INodePath m_owner;

        /// <summary>
        /// Gets the path as the application file writes it.
        /// </summary>
        public string path { get; }

        /// <summary>
        /// Gets the logical full path of the library's application file.
        /// </summary>
        public string logicalPath { get; }

        /// <summary>
        /// Gets the format of the application file that holds this path.
        /// </summary>
        public ApplicationFormat format { get; }

        /// <summary>
        /// Gets the physical full path of the library's application file, or null when no node
        /// of the owner's resolver holds it.
        /// </summary>
        public string fullPath => m_owner.pathResolver.tryToNodePath(logicalPath, out NodePath nodePath) ? nodePath.fullPath : null;

        /// <param name="x_owner">Path of the application that uses the library.</param>
        /// <param name="x_path">Path of the library, relative to the owner or logical.</param>
        /// <param name="x_format">Format of the application file.</param>
        /// <param name="x_canBeRelative">
        /// Whether the path is stored relative to the owner when it can be, rather than as given.
        /// </param>
        public LibraryNodePath(INodePath x_owner, string x_path, ApplicationFormat x_format, bool x_canBeRelative)
        {
            m_owner = x_owner ?? throw new ArgumentNullException(nameof(x_owner));
            if (x_path == null)
                throw new ArgumentNullException(nameof(x_path));

            format = x_format;
            path = x_canBeRelative ? VALLanguageHelper.computePathForLibraryAndType(x_owner, x_path, true) : x_path;
            try
            {
                logicalPath = VALLanguageHelper.computePathForLibraryAndType(x_owner, path, false);
            }
            catch (UnresolvedPathException)
            {
                // A library outside the controller keeps its plain logical path; loading it fails
                // later with the message of the factory.
                logicalPath = VALLanguageHelper.getLogicalFullPath(x_owner, path);
            }
        }

        public override string ToString() => path;
    }
}
