namespace Zenrolia.Robotics
{
	using System;
	using System.Text;
	using System.Text.RegularExpressions;
	using System.Xml.XPath;

	/// <summary>Methods to simplify write and delete values in an xml file.</summary>
	public static class XmlHelper
	{
		private static Regex _xpathNodeRegEx = new Regex(@"^(?<name>@?[a-zA-Z0-9_:\-\.]+)(?:@(?<attribName>[a-zA-Z0-9_:\-\.]+)(?:\s*=\s*)?(?:'(?<attribValue>.*)')?)?$");

		/// <summary>
		/// This method ensures that the XML hierarchy specified by the xpath string.
		/// </summary>
		/// <remarks>
		/// x_ means external parameter to the method.
		/// </remarks>
		/// <param name="x_doc">The xml document to edit.</param>
		/// <param name="x_xpath">The xpath string to search for.</param>
		/// <returns>An object that permits navigation within X_DOC.</returns>
		/// <example>
		/// For example specifying the xpath string as "root/object/@attrib" will ensure
		/// that a &lt;object attrib=""&gt; element exists beneath the  &lt;root&gt; element. If the xml document doesn't
		/// it will be modified to contain the missing portion of the xml hierarchy.
		/// </example>
		/// <exception cref="ArgumentNullException">
		/// X_DOC or X_XPATH are null.
		/// </exception>
		public static IXPathNavigable createNode(
			IXPathNavigable x_doc,
			string x_xpath)
		{
			// Check the input parameters.
			if (x_doc == null)
			{
				throw new ArgumentNullException("x_doc");
			}

			if (x_xpath == null)
			{
				throw new ArgumentNullException("x_xpath");
			}

			// The node which will be the result of the method.
			XPathNavigator node;

			// Split the XPath string into parts.
			string[] xpathParts = x_xpath.Split(
				new char[] { '/' },
				StringSplitOptions.RemoveEmptyEntries);

			// Check whether the input string is fully satisfied by the XML document
			// by constructing a XPath string that is intended to iteratively navigate
			// the XML document with the parts of the given XPath string.
			StringBuilder xpath = new StringBuilder();
			// The navigator starts at the document root, and each step is tested as an absolute
			// path built from all steps so far.
			node = x_doc.CreateNavigator();

			// Get the active namespace in effect where the navigator is positioned.
			// Since we can only dig downwards (create anything in a child of the current
			// node) we don't need to re-evaluate the namespace once we know it.
			string namespaceUri = node.LookupNamespace(node.Prefix);

			// Loop through all parts of the input string and
			int xpathPartIndex;
			// Once one step is created, later steps keep being tested against the full path. They
			// still resolve because creation moves the navigator onto the new node.
			for (xpathPartIndex = 0; xpathPartIndex < xpathParts.Length; xpathPartIndex++)
			{
				// Construct the new XPath string part by appending it to the previous one.
				string xpathPart = xpathParts[xpathPartIndex];
				xpath
					.Append('/')
					.Append(toXPath(xpathPart));

				// Check whether it was possible to navigate to the complete path
				// constructed so far.
				XPathNavigator foundNode = node.SelectSingleNode(xpath.ToString());
				// Only a missing step is created. Steps that already exist are just navigated
				// into.
				if (foundNode == null)
				{
					// Split the xpath_part into the seperate elements
					// for attribute, assignment and value part.
					bool isAttribute = xpathPart
						.StartsWith("@", StringComparison.Ordinal);
					// A step with predicates or functions fails to match and is skipped. The path
					// built so far still contains it, so later lookups may keep failing.
					Match xpathMatch = _xpathNodeRegEx.Match(xpathPart);
					if (!xpathMatch.Success)
					{
						// If we can't figure out what this portion of the xpath is
						// then the xpath is probably semantically incorrect. 
						// Skip this part.
						continue;
					}

					// For "@attr" the captured name still carries the "@", which is removed below.
					string targetName = xpathMatch.Groups["name"].Value;

					// Because there wasn't a match above, create the missing node.
					if (isAttribute)
					{
						// Create an attribute with the processed name.
						targetName = targetName.Remove(0, 1);
						// The navigator moves onto the new attribute, so any further steps would
						// be tried relative to an attribute.
						node.CreateAttribute(node.Prefix, targetName, namespaceUri, null);
						node.MoveToAttribute(targetName, namespaceUri);
					}
					else
					{
						// Create a new child_element with the processed name.
						node.PrependChildElement(node.Prefix, targetName, namespaceUri, null);
						node.MoveToChild(targetName, namespaceUri);
					}

					// Check if there is an attribute witch should be set.
					if (xpathMatch.Groups["attribName"].Success)
					{
						string attribName = xpathMatch.Groups["attribName"].Value;

						// An attribute that already exists is reused, not duplicated.
						if (!node.MoveToAttribute(attribName, namespaceUri))
						{
							node.CreateAttribute(node.Prefix, attribName, namespaceUri, null);
							node.MoveToAttribute(attribName, namespaceUri);
						}

						if (xpathMatch.Groups["attribValue"].Success)
						{
							// Only when a value is given does the navigator return to the element.
							// Otherwise it stays on the attribute.
							node.SetValue(xpathMatch.Groups["attribValue"].Value);
							node.MoveToParent();
						}
					}
				}
				else
				{
					// Navigate to the found node to check the residual parts in the next iteration.
					node = foundNode;
				}
			}

			// Return the node which has been identified to the caller.
			return node;
		}

		/// <summary>
		/// Updates the specified <paramref name="x_document"/>.
		/// </summary>
		/// <param name="x_document">Document which should be manipulated.</param>
		/// <param name="x_xpath">XPath of the node which should have the <paramref name="x_value"/>.</param>
		/// <param name="x_value">Value which should be written into the node.</param>
		/// <exception cref="System.ArgumentNullException">
		/// <paramref name="x_document"/> is null.
		/// </exception>
		public static void write(
			IXPathNavigable x_document,
			string x_xpath,
			string x_value)
		{
			// Check the input parameters.
			if (x_document == null)
			{
				// Unlike createNode, a null path is not checked here. SelectSingleNode throws on
				// it.
				throw new ArgumentNullException("x_document");
			}

			XPathNavigator node = x_document.CreateNavigator();

			// An existing match is written in place. Only a missing path is built.
			IXPathNavigable valueNode = node.SelectSingleNode(string.Join("/", Array.ConvertAll(x_xpath.Split('/'), toXPath)));
			if (valueNode == null)
			{
				valueNode = createNode(node, x_xpath);
			}

			// A fresh navigator is made, so the returned node is not the one that gets moved.
			node = valueNode.CreateNavigator();

			// Finally set the <paramref name="x_value"/> for the matching node.
			node.SetValue(x_value);
		}

		/// <summary>
		/// Gives the XPath form of a step of the form <c>name@attr='value'</c>
		/// (<c>name[@attr='value']</c>); other steps are returned as they are.
		/// </summary>
		private static string toXPath(string x_step)
		{
			Match match = _xpathNodeRegEx.Match(x_step);
			if (!match.Success || !match.Groups["attribName"].Success)
			{
				return x_step;
			}

			string value = match.Groups["attribValue"].Success ? "='" + match.Groups["attribValue"].Value + "'" : string.Empty;
			return match.Groups["name"].Value + "[@" + match.Groups["attribName"].Value + value + "]";
		}

		/// <summary>
		/// Removes the selected <paramref name="x_xpath"/> from the <paramref name="x_document" />.
		/// </summary>
		/// <param name="x_document">Document which should be manipulated.</param>
		/// <param name="x_xpath">XPath of the node which should be removed.</param>
		/// <exception cref="System.ArgumentNullException">
		/// <paramref name="x_document"/> is null.
		/// </exception>
		public static void remove(
			IXPathNavigable x_document,
			string x_xpath)
		{
			// Check the input parameters.
			if (x_document == null)
			{
				throw new ArgumentNullException("x_document");
			}

			XPathNavigator node = x_document.CreateNavigator();

			// Only the first match is removed. A missing path does nothing.
			node = node.SelectSingleNode(x_xpath);
			if (node != null)
			{
				node.DeleteSelf();
			}
		}
	}
}
