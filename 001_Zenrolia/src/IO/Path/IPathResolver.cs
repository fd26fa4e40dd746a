using System.Collections.Generic;

namespace Zenrolia.IO.Path
{
	/// <summary>
	/// Maps physical paths to node paths through the named nodes.
	/// </summary>
	public interface IPathResolver
	{
		NodePath toNodePath(string x_path);
        /// <summary>
        /// Non-throwing variant of toNodePath for paths that may lie outside every node.
        /// </summary>
        bool tryToNodePath(string x_path, out NodePath x_nodePath);
        IDictionary<string, DependantNode> nodes { get; }
	}
}
