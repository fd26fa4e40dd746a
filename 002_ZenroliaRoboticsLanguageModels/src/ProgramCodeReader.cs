/*
 * Reads one program's code out of an XML file. It finds the first Program element whose name
 * attribute equals the id's name and returns the content of its Code element. When no element
 * matches, the result is an empty string.
 */
using Zenrolia.Robotics.Language.Exceptions;
using Zenrolia.Robotics.Language.Models.Types;
using System;
using System.IO;
using System.Xml;

namespace Zenrolia.Robotics.Language.Models
{
    public sealed class ProgramCodeReader : IProgramCodeReader
    {
        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        public string Read(ValProgramId programId)
        {
            // A missing file raises UnknowProgramPathException, with the path carried in the inner
            // FileNotFoundException.
            if (!File.Exists(programId.Path))
            {
                throw new UnknowProgramPathException("Unknown program path", new FileNotFoundException(programId.Path));
            }

            string l_fileContent = string.Empty;
            
            using (XmlReader l_reader = XmlReader.Create(new StringReader(File.ReadAllText(programId.Path))))
            {
                // The element name and the name value are compared case-sensitively.
                while ((l_reader.Read()) && (string.IsNullOrEmpty(l_fileContent)))
                {
                    if (l_reader.NodeType == XmlNodeType.Element && l_reader.Name.Equals("Program"))
                    {
                        l_reader.MoveToAttribute("name");
                        if (l_reader.Value.Equals(programId.Name))
                        {
                            // The code is the content (CDATA or text) of this program's own Code element, even when empty.
                            l_reader.MoveToElement();
                            if (l_reader.ReadToDescendant("Code"))
                            {
                                l_fileContent = l_reader.ReadElementContentAsString();
                            }
                            break;
                        }
                    }
                }
            }
            return l_fileContent;
        }
    }
}
