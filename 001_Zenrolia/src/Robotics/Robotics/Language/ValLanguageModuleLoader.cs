using System;
using System.Xml.Linq;
using System.Xml;
using System.Globalization;
using System.IO;
using Zenrolia.Robotics.Language;

namespace Zenrolia.Robotics.Robotics.Language
{
    /// <summary>
    /// Picks the add-on loader from the root element name and, for "vera", from its compatibility
    /// attribute.
    /// </summary>
    public static class ValLanguageModuleLoader
    {
        public static IVALLanguageAddonLoader Create(string moduleName, TextReader stream)
        {
            if (moduleName == null)
                throw new ArgumentNullException("moduleName");
            if (stream == null)
                throw new ArgumentNullException("stream");

            XmlReaderSettings settings = new XmlReaderSettings();
            // Character checking is off so that modules holding characters outside the XML range
            // still load.
            settings.CheckCharacters = false;
            // The caller keeps ownership of the TextReader; disposing the XmlReader leaves it
            // open.
            settings.CloseInput = false;
            XmlReader reader = XmlReader.Create(stream, settings);
            try
            {
                XDocument document = XDocument.Load(reader);
                if (document.Root != null)
                {
                    switch (document.Root.Name.LocalName)
                    {
                        // A "module" root is the older layout and has no compatibility attribute.
                        case "module":
                            return new VALLanguageModuleLoader0(moduleName, document);
                        case "vera":
                            {
                                XAttribute compatibilityAttribute = document.Root.Attribute("compatibility");

                                if (compatibilityAttribute != null)
                                {
                                    switch (compatibilityAttribute.Value)
                                    {
                                        // Only compatibility "2" is accepted; any other value, or
                                        // a missing attribute, throws instead of falling back.
                                        case "2":
                                            return new VALLanguageModuleLoader1(moduleName, document);
                                        default:
                                            throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "Compatibility {0} is not supported: module {1}",
                                                compatibilityAttribute.Value, moduleName));
                                    }
                                }

                                throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "Attribute compatibility was not found in {0}", moduleName));
                            }
                        default:
                            throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "Unknown main element {0}", document.Root.Name.LocalName));
                    }
                }
            }
            finally
            {
                if (reader != null)
                    reader.Dispose();
            }

            // Reached only when the document has no root element.
            return null;
        }
    }
}
