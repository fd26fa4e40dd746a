using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Zenrolia.Robotics.Language;

namespace Zenrolia.Robotics.Robotics.Language
{
    /// <summary>
    /// An add-on read from a language module: its functions by name and its keywords.
    /// </summary>
    internal sealed class VALLanguageAddon : IVALLanguageAddon
    {
        public VALLanguageAddon(string name)
        {
            this.name = name ?? throw new ArgumentNullException(nameof(name));
        }

        public string name { get; }

        public IDictionary<string, VALFunction> functions { get; } = new Dictionary<string, VALFunction>(StringComparer.Ordinal);

        public IList<string> keywords { get; } = new List<string>();
    }

    /// <summary>
    /// Reads a language module of the older layout: a "module" root holding "function" elements,
    /// each with one prototype, and "keyword" elements.
    /// <code>
    /// &lt;module&gt;
    ///   &lt;function name="f" return="num" library="false"&gt;
    ///     &lt;parameter type="num" kind="array" reference="true" rank="2"/&gt;
    ///   &lt;/function&gt;
    ///   &lt;keyword name="F"/&gt;
    /// &lt;/module&gt;
    /// </code>
    /// A parameter's kind is array, hashtable, element (the default) or any; reference defaults to
    /// false and rank to 1; a function with no return is a procedure.
    /// </summary>
    internal class VALLanguageModuleLoader0 : IVALLanguageAddonLoader
    {
        private readonly string m_moduleName;
        private readonly XDocument m_document;

        public VALLanguageModuleLoader0(string moduleName, XDocument document)
        {
            m_moduleName = moduleName ?? throw new ArgumentNullException(nameof(moduleName));
            m_document = document ?? throw new ArgumentNullException(nameof(document));
        }

        protected string moduleName => m_moduleName;

        public IVALLanguageAddon load()
        {
            var addon = new VALLanguageAddon(m_moduleName);
            XElement root = m_document.Root;
            XNamespace ns = root.Name.Namespace;

            foreach (XElement element in functionElements(root, ns))
            {
                string name = requiredAttribute(element, "name");
                if (!addon.functions.TryGetValue(name, out VALFunction function))
                    addon.functions.Add(name, function = new VALFunction(name));
                foreach (XElement prototype in prototypeElements(element, ns))
                    readPrototype(function, element, prototype, ns);
            }

            foreach (XElement keyword in keywordElements(root, ns))
            {
                string word = (string)keyword.Attribute("name") ?? keyword.Value.Trim();
                if (word.Length != 0 && !addon.keywords.Contains(word))
                    addon.keywords.Add(word);
            }

            return addon;
        }

        protected virtual IEnumerable<XElement> functionElements(XElement root, XNamespace ns) => root.Elements(ns + "function");

        /// <summary>
        /// In this layout the function element is its one prototype.
        /// </summary>
        protected virtual IEnumerable<XElement> prototypeElements(XElement function, XNamespace ns) => new[] { function };

        protected virtual IEnumerable<XElement> keywordElements(XElement root, XNamespace ns) => root.Elements(ns + "keyword");

        private void readPrototype(VALFunction function, XElement functionElement, XElement element, XNamespace ns)
        {
            string library = (string)element.Attribute("library") ?? (string)functionElement.Attribute("library");
            var prototype = new VALPrototype(function, library != null && bool.Parse(library), (string)element.Attribute("return") ?? Zenrolia.Robotics.Language.Types.VoidType.keyword);
            foreach (XElement parameter in element.Elements(ns + "parameter"))
            {
                string kind = (string)parameter.Attribute("kind") ?? "element";
                string reference = (string)parameter.Attribute("reference");
                string rank = (string)parameter.Attribute("rank");
                prototype.parameters.Add(new VALPrototypeParameter
                {
                    type = requiredAttribute(parameter, "type"),
                    kind = (VALPrototypeParameterKind)Enum.Parse(typeof(VALPrototypeParameterKind), kind, true),
                    byReference = reference != null && bool.Parse(reference),
                    rank = rank == null ? 1 : int.Parse(rank, CultureInfo.InvariantCulture),
                });
            }
        }

        private string requiredAttribute(XElement element, string name)
            => (string)element.Attribute(name)
               ?? throw new FormatException(string.Format(CultureInfo.InvariantCulture, "Attribute {0} of {1} is missing in module {2}", name, element.Name.LocalName, m_moduleName));
    }

    /// <summary>
    /// Reads a language module of the "vera" layout, compatibility 2: functions and keywords are
    /// grouped, and a function may have several prototypes.
    /// <code>
    /// &lt;vera compatibility="2"&gt;
    ///   &lt;functions&gt;
    ///     &lt;function name="f" library="true"&gt;
    ///       &lt;prototype return="num"&gt;&lt;parameter type="string"/&gt;&lt;/prototype&gt;
    ///       &lt;prototype/&gt;
    ///     &lt;/function&gt;
    ///   &lt;/functions&gt;
    ///   &lt;keywords&gt;&lt;keyword&gt;F&lt;/keyword&gt;&lt;/keywords&gt;
    /// &lt;/vera&gt;
    /// </code>
    /// </summary>
    internal sealed class VALLanguageModuleLoader1 : VALLanguageModuleLoader0
    {
        public VALLanguageModuleLoader1(string moduleName, XDocument document) : base(moduleName, document)
        {
        }

        protected override IEnumerable<XElement> functionElements(XElement root, XNamespace ns) => root.Elements(ns + "functions").Elements(ns + "function");

        protected override IEnumerable<XElement> prototypeElements(XElement function, XNamespace ns) => function.Elements(ns + "prototype");

        protected override IEnumerable<XElement> keywordElements(XElement root, XNamespace ns) => root.Elements(ns + "keywords").Elements(ns + "keyword");
    }
}
