using System;
using System.Linq;
using System.IO;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Zenrolia.IO.Path
{
	[Serializable]
	public class PathResolver : IPathResolver
	{
		/// <summary>
		/// Matches a logical path "name://relative" as NodePath writes it, where the name may
		/// itself start with '#'; any other path does not match.
		/// </summary>
		private static readonly Regex RegexLogicalPath = new Regex(@"^(?<DependantNodePrefix>#?[_a-zA-Z][_a-zA-Z0-9]*)://(?<RelativePath>.*)", RegexOptions.Compiled);

		public const string ComputerNodeName = "#Computer";
		/// <summary>
		/// Static and mutable, so every resolver shares this node; it is returned for "#Computer"
		/// and for rooted paths that no configured node contains.
		/// </summary>
		public static RootNode ComputerNode = new RootNode(ComputerNodeName, string.Empty, new LocalFileManager());

		private readonly DependantNode m_defaultNode;
		private readonly IDictionary<string, DependantNode> m_nodes;

		public IDictionary<string, DependantNode> nodes { get { return m_nodes; } }

		public PathResolver(DependantNode defaultNode, params DependantNode[] nodes)
			: this(defaultNode, nodes.ToDictionary(x => x.name, x => x))
		{
		}

		public PathResolver(DependantNode defaultNode, IDictionary<string, DependantNode> nodes)
		{
			// The dictionary is kept, not copied, so later changes made through it are visible to
			// the resolver.
			m_nodes = nodes ?? throw new ArgumentNullException(nameof(nodes));
			m_defaultNode = defaultNode ?? throw new ArgumentNullException(nameof(defaultNode));
		}

		public NodePath toNodePath(string path)
		{
			if (path == null)
				throw new ArgumentNullException(nameof(path));
			if (!tryToNodePath(path, out NodePath nodePath))
			{
				// Relative paths beginning with "." cannot be resolved, so they get their own
				// error instead of NodeNotExist.
				if (path.StartsWith(".", StringComparison.Ordinal) || path.StartsWith("..", StringComparison.Ordinal))
					throw new UnresolvedPathException(UnresolvedPathException.UnresolvedErrors.UnresolvedRelativePath,
					                                  path);
				string nodeName = RegexLogicalPath.Match(path).Groups["DependantNodePrefix"].Value;
				throw new UnresolvedPathException(UnresolvedPathException.UnresolvedErrors.NodeNotExist, path, nodeName);
			}
			
			return nodePath ?? throw new InvalidOperationException("Error while trying to get node from class PathResolver, code shouldn't go here.");
		}

		private DependantNode resolveNode(string path, string nodeName)
		{
			if (path == null)
				throw new ArgumentNullException(nameof(path));
			if (nodeName == null)
				throw new ArgumentNullException(nameof(nodeName));

			// Configured nodes take precedence, so a node named "USB0" or "#Computer" shadows the
			// built-in handling.
			if (m_nodes.ContainsKey(nodeName))
				return m_nodes[nodeName];

			// "USB" followed by an index selects that removable drive in DriveInfo order, e.g.
			// "USB1" is the second removable drive; an index that is out of range or does not
			// parse falls through.
			if (nodeName.StartsWith("USB", StringComparison.Ordinal))
			{
				//Get the list of removable drives
				List<DriveInfo> removableDrives = DriveInfo.GetDrives().Where(a => a.DriveType == DriveType.Removable).ToList();
				//Determine the index of the provided USB drive
				if (int.TryParse(nodeName.Substring(3), out int usbIndex) && usbIndex < removableDrives.Count)
				{
					//Return the USB drive node
					return new RootNode(nodeName, removableDrives[usbIndex].Name, new LocalFileManager());
				}
			}

			if (string.Equals(nodeName, ComputerNode.name, StringComparison.Ordinal))
				return ComputerNode;

			return null;
		}

		public bool tryToNodePath(string path, out NodePath nodePath)
		{
			if (path == null)
				throw new ArgumentNullException(nameof(path));
			
			nodePath = null;

			Match m = RegexLogicalPath.Match(path);
			// A path without a node prefix is rooted, relative or under the default node.
			if (m.Success)
			{
				string nodeName = m.Groups["DependantNodePrefix"].Value;
				string relativePath = m.Groups["RelativePath"].Value;

				DependantNode node = resolveNode(path, nodeName);
				if (node == null)
					return false;

				nodePath = new NodePath(this, node, relativePath);
			}
			else if (m_defaultNode.pathFormatter.isPathRooted(path))
				nodePath = toRootedNodePath(path);
			else if (path.StartsWith("..", StringComparison.Ordinal) || path.StartsWith(".", StringComparison.Ordinal))
				return false;
			else
				nodePath = new NodePath(this, m_defaultNode, path);

			return true;
		}

		private NodePath toRootedNodePath(string path)
		{
			if (path == null)
				throw new ArgumentNullException(nameof(path));

			// The separator is appended so that a node at "/data" does not match "/database".
			List<DependantNode> dependantNodes = (from node in m_nodes.Values
			                                      select new {node, fullPath = node.fullPath + node.pathFormatter.directorySeparatorChar}
			                                      into temp
			                                      where path.StartsWith(temp.fullPath, temp.node.pathFormatter.comparison)
			                                      select temp.node).ToList();

			if (dependantNodes.Count == 0)
				return new NodePath(this, ComputerNode, path);

			//Get the most specific path
			int maxLength = -1;
			DependantNode mostSpecificDependantNode = null;
			foreach (DependantNode dependantNode in dependantNodes)
			{	
				// Strictly greater, so among nodes of equal path length the first one found wins.
				if (dependantNode.fullPath.Length <= maxLength)
					continue;

				maxLength = dependantNode.fullPath.Length;
				mostSpecificDependantNode = dependantNode;
			}

			// Skips the node path plus its separator, e.g. node "/data" and "/data/a.txt" give
			// "a.txt"; Math.Min keeps the index within the string.
			int startIndex = Math.Min(path.Length, maxLength + 1);
			// A length of 1 means the node path is empty, and the leading separator is kept.
			if(startIndex==1)
				startIndex = 0;

			return new NodePath(this, mostSpecificDependantNode, path.Remove(0, startIndex));
		}
	}
}
