using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Zenrolia.IO.Path
{
    /// <summary>
    /// Reads node definitions from XML and adds them to a shared dictionary, resolving parents
    /// defined by other nodes in any order.
    /// </summary>
    public static class NodeReaderHelper
    {
        [DebuggerDisplay("name={name}, path={path}")]
        private class XElementItem
        {
            private string m_name;

            private string m_path;

            public string name
            {
                get { return m_name; }
                set { m_name = value; }
            }

            public string path
            {
                get { return m_path; }
                set { m_path = value; }
            }
        }

        /// <summary>Reads the nodes from an XmlReader.</summary>
        /// <param name="x_nodes">The node list where to put the read nodes.</param>
        /// <param name="x_defaultNode">The node that can be used as root. </param>
        /// <param name="x_stream">The reader stream where to read the nodes</param>
        /// <param name="x_simulated">True if nodes must be read without resolving variables.</param>
        static public void updateNodes(IDictionary<string, DependantNode> x_nodes, DependantNode x_defaultNode, Stream x_stream, bool x_simulated)
        {
            try
            {
                using (XmlReader reader = XmlReader.Create(x_stream))
                {
                    // Each "node" element needs a name attribute; the simulated flag picks
                    // "sim_path" instead of "path".
                    var root = XDocument.Load(reader).Root.Elements("node").Select(
                        p => new XElementItem
                        {
                            name = (string)p.getXObject<XAttribute>("@name"),
                            path = (string)(x_simulated ? p.getXObject<XAttribute>("@sim_path") : p.getXObject<XAttribute>("@path"))
                        }).ToList();

                    foreach (var i in root)
                    {
                        // All duplicate and clash checks run before any node is added, so a bad
                        // file leaves the dictionary unchanged.
                        if (root.Where(p => p.name == i.name).Count() > 1)
                        {
                            throw new NodePathException(string.Format("Node '{0}' is declared more than one time", i.name));
                        }

                        // A name already in the dictionary cannot be redefined by the file.
                        if (x_nodes.ContainsKey(i.name) == true)
                        {
                            throw new NodePathException(string.Format(
                                "Cannot create the dependent node {0} because an independent node is already known with the same name",
                                i.name));
                        }
                    }
                    // Add a node in the result for each root
                    var rootDictionary = root.ToDictionary(p => p.name);
                    // A node may already have been added while resolving another node's parent, so
                    // those are skipped.
                    foreach (var d in rootDictionary)
                    {
                        // We can miss the node because we add the missing node after we use another one
                        if (x_nodes.ContainsKey(d.Key) == false)
                        {
                            // A fresh stack per top-level node tracks the chain of fathers for
                            // cycle detection.
                            var stack = new List<string>();
                            parseNode(x_nodes, x_defaultNode, rootDictionary, d.Value, stack);
                        }
                    } // for(each root node)
                }
            }
            catch (XPathMissingException ex)
            {
                // Missing-attribute and syntax errors are both rewrapped as NodePathException so
                // callers catch one type.
                throw new NodePathException("Bad node definition : " + ex.Message);
            }
            catch (XmlException ex)
            {
                throw new NodePathException("Syntax error in the XML file : " + ex.Message);
            }
        }

        static private DependantNode parseNode(IDictionary<string, DependantNode> x_nodes, DependantNode x_parent, IDictionary<string, XElementItem> x_items, XElementItem x_item, List<string> x_stack)
        {
            DependantNode parent = null;

            string fatherNode;
            string relativePath;
            // A path prefixed with another node name makes this node depend on it; otherwise it
            // hangs off the default node.
            if (NodePathFormatter.isNested(x_item.path, out fatherNode, out relativePath) == true)
            {
                // A father already seen in this chain means the definitions loop back on
                // themselves.
                if (x_stack.Contains(fatherNode) == true)
                {
                    throw new NodePathException(string.Format("Cyclic dependency {0}.", x_item.name));
                }

                x_stack.Add(fatherNode);

                relativePath = NodePathFormatter.cleanPath(relativePath);
                if (x_nodes.ContainsKey(fatherNode) == true)
                {
                    // A father already in the dictionary is used directly with no recursion.
                    parent = new DependantNode(x_nodes[fatherNode], x_item.name, relativePath);
                    x_nodes.Add(parent.name, parent);
                }
                else if (x_items.ContainsKey(fatherNode) == true)
                {
                    // The father is built first by recursion, which also adds it to the dictionary
                    // before this node.
                    parent = parseNode(x_nodes, x_parent, x_items, x_items[fatherNode], x_stack);
                    parent = new DependantNode(parent, x_item.name, relativePath);
                    x_nodes.Add(parent.name, parent);
                }
                else
                {
                    // The father is neither known nor defined in the file.
                    throw new NodePathException(string.Format("Node '{0}' required by '{1}' is missing", fatherNode, x_item.name));
                }
            } // If(item relative)
            else
            {
                var path = NodePathFormatter.cleanPath(x_item.path);
                parent = new DependantNode(x_parent, x_item.name, path);
                x_nodes.Add(parent.name, parent);
            }

            return parent;
        }
    }
}
