/*
 * Converts between XML program files and VALProgramContainer objects. Load opens the file and
 * checks the root element. It then maps each Program element through readProgram, which calls
 * readParameter and readLocal; both resolve type names against the caller's list through
 * typeNamed. Save builds an XDocument through writeProgram, writeParameter and writeLocal, then
 * writes it with the requested encoding. The format given to the constructor only changes how
 * writeParameter names parameter elements and marks passing by value; reading accepts both
 * parameter element names whatever the format.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Zenrolia.Robotics.Language.Types;

namespace Zenrolia.Robotics.Language.Serialization
{
    /// <summary>
    /// Reads and writes program files (.pgx). A file holds programs, each with its access,
    /// description, parameters, local variables and code:
    /// <code>
    /// &lt;Programs xmlns="{m_namespaceVersion1}"&gt;
    ///   &lt;Program name="start" access="private"&gt;
    ///     &lt;Description&gt;...&lt;/Description&gt;
    ///     &lt;Parameters&gt;&lt;Parameter name="p" type="num" xsi:type="array" dimension="2" use="reference"/&gt;&lt;/Parameters&gt;
    ///     &lt;Locals&gt;&lt;Local name="i" type="num" xsi:type="array" size="3 2"/&gt;&lt;/Locals&gt;
    ///     &lt;Code&gt;begin ... end&lt;/Code&gt;
    ///   &lt;/Program&gt;
    /// &lt;/Programs&gt;
    /// </code>
    /// Version 0 writes its parameters in the program namespace and marks a parameter passed by
    /// reference with use="reference"; version 1 writes them in the parameter namespace with
    /// byValue. A type missing from the given types is read as an unresolved type.
    /// </summary>
    internal sealed class PgxSerializer : IPgxSerializerV0, IPgxSerializerV1
    {
        /// <summary>
        /// Programs, Program, Description, Parameters, Locals, Local and Code are all looked up and
        /// written in this one namespace; the parameter elements take their names from
        /// VALParameterReader instead.
        /// </summary>
        private static readonly XNamespace ns = ProgramSerializationHelper.m_namespaceVersion1;

        /// <summary>
        /// Only writeParameter reads this; reading and the other write steps are the same for every
        /// format.
        /// </summary>
        private readonly ProgramFormat m_format;

        public PgxSerializer(ProgramFormat format)
        {
            m_format = format;
        }

        /// <summary>
        /// Programs come back in document order, and the container keeps the path as given. A
        /// missing file fails in File.OpenRead, malformed XML fails in XDocument.Load, and an
        /// unparsable local size fails in readLocal; none of these failures is caught here.
        /// </summary>
        public VALProgramContainer Load(string fullPath, IList<RoboticsType> types)
        {
            if (fullPath == null)
                throw new ArgumentNullException(nameof(fullPath));
            if (types == null)
                throw new ArgumentNullException(nameof(types));

            XDocument document;
            using (Stream stream = File.OpenRead(fullPath))
                document = XDocument.Load(stream);

            // XName equality includes the namespace, so a Programs root with no namespace or
            // another namespace is refused as well.
            if (document.Root.Name != ns + "Programs")
                throw new XmlException(string.Format(CultureInfo.InvariantCulture, "'{0}' is not a program file.", fullPath));

            // ToArray reads every program now, so a bad element anywhere fails the whole load
            // instead of a later enumeration.
            VALProgram[] programs = document.Root.Elements(ns + "Program").Select(e => readProgram(e, types)).ToArray();
            return new VALProgramContainer(fullPath, programs);
        }

        /// <summary>
        /// Names match by exact string equality and the first match in the list wins. A name with
        /// no match becomes an UnresolvedType, so an unknown type never fails the load.
        /// </summary>
        private static RoboticsType typeNamed(string name, IList<RoboticsType> types)
            => types.FirstOrDefault(t => t.Name == name) ?? new UnresolvedType(name);

        private static VALProgram readProgram(XElement element, IList<RoboticsType> types)
        {
            // All children of every Parameters element are taken, but only the two parameter
            // element names pass the filter; other children are skipped. A program without
            // Parameters gets an empty list.
            var parameters = element.Elements(ns + "Parameters").Elements()
                                    .Where(e => e.Name == VALParameterReader.ElementParameter1Name || e.Name == VALParameterReader.ElementParameter2Name)
                                    .Select(e => readParameter(e, types)).ToList();
            var locals = element.Elements(ns + "Locals").Elements(ns + "Local").Select(e => readLocal(e, types)).ToList();

            // Missing attributes and elements cast to null. Any access other than exactly
            // "public", including a missing one, gives PRIVATE.
            return new VALProgram((string)element.Attribute("name"),
                                  (string)element.Element(ns + "Code"),
                                  (string)element.Attribute("access") == "public" ? Access.PUBLIC : Access.PRIVATE,
                                  (string)element.Element(ns + "Description"),
                                  parameters, locals);
        }

        private static VALParameter readParameter(XElement element, IList<RoboticsType> types)
        {
            string name = (string)element.Attribute(VALParameterReader.AttributeName);
            RoboticsType type = typeNamed((string)element.Attribute(VALParameterReader.AttributeType), types);

            // A container of array reads dimensions, defaulting to 1 when absent; hashtable takes
            // no extra data. Any other or missing container reads as a single value.
            switch ((string)element.Attribute(VALParameterReader.AttributeContainer))
            {
                case VALParameterReader.ArrayContainer:
                    return new VALParameter(name, type, (int?)element.Attribute(VALParameterReader.AttributeDimensions) ?? 1);
                case VALParameterReader.HashtableContainer:
                    return new VALParameter(name, type);
                default:
                    // byValue wins when present and is parsed as an XML boolean, so "true" or "1"
                    // give true and other text throws. Without it, only use="reference" means by
                    // reference: a version 0 element with no use attribute reads as by value.
                    bool byValue = element.Attribute(VALParameterReader.AttributeByValue) != null
                                       ? (bool)element.Attribute(VALParameterReader.AttributeByValue)
                                       : (string)element.Attribute(VALParameterReader.AttributeUse) != VALParameterReader.ReferenceUse;
                    return new VALParameter(name, type, byValue);
            }
        }

        private static VALLocalVariable readLocal(XElement element, IList<RoboticsType> types)
        {
            string name = (string)element.Attribute(VALParameterReader.AttributeName);
            RoboticsType type = typeNamed((string)element.Attribute(VALParameterReader.AttributeType), types);

            if ((string)element.Attribute(VALParameterReader.AttributeContainer) == VALParameterReader.HashtableContainer)
                return new VALLocalVariable(name, type);

            // The ?? only covers a missing attribute: no size gives [1], size="3 2" gives [3,2],
            // and size="" gives an empty array. Repeated spaces are skipped, and a non-numeric
            // entry makes int.Parse throw.
            string size = (string)element.Attribute(VALParameterReader.AttributeSize) ?? "1";
            return new VALLocalVariable(name, type, size.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                                                        .Select(s => int.Parse(s, CultureInfo.InvariantCulture)).ToArray());
        }

        public void Save(VALProgramContainer container, string fullPath, Encoding encoding)
        {
            if (container == null)
                throw new ArgumentNullException(nameof(container));
            if (fullPath == null)
                throw new ArgumentNullException(nameof(fullPath));
            if (encoding == null)
                throw new ArgumentNullException(nameof(encoding));

            var document = new XDocument(
                new XDeclaration("1.0", encoding.WebName, null),
                new XElement(ns + "Programs",
                             new XAttribute(XNamespace.Xmlns + "xsi", VAL3SerializationHelper.NamespaceXsi.NamespaceName),
                             container.Programs.Select(writeProgram)));

            // For a bare file name this is empty, and for a root path it is null, so no directory
            // is created. CreateDirectory does nothing when the directory already exists.
            string directory = Path.GetDirectoryName(fullPath);
            if (!string.IsNullOrEmpty(directory))
                Directory.CreateDirectory(directory);
            // Carriage returns of the code are written as character references, so they read back.
            using (XmlWriter writer = XmlWriter.Create(fullPath, new XmlWriterSettings { Encoding = encoding, Indent = true, NewLineHandling = NewLineHandling.Entitize }))
                document.Save(writer);
        }

        private XElement writeProgram(VALProgram program)
        {
            // An empty description is left out and reads back as null. Parameters and Locals are
            // always written, even when empty.
            return new XElement(ns + "Program",
                                new XAttribute("name", program.Name),
                                new XAttribute("access", program.Access == Access.PUBLIC ? "public" : "private"),
                                string.IsNullOrEmpty(program.Description) ? null : new XElement(ns + "Description", program.Description),
                                new XElement(ns + "Parameters", program.Parameters.Select(writeParameter)),
                                new XElement(ns + "Locals", program.Locals.Select(writeLocal)),
                                new XElement(ns + "Code", program.Code));
        }

        private XElement writeParameter(VALParameter parameter)
        {
            // Version 1 uses the second parameter element name; every other format value uses the
            // first.
            var element = new XElement(m_format == ProgramFormat.VERSION1 ? VALParameterReader.ElementParameter2Name : VALParameterReader.ElementParameter1Name,
                                       new XAttribute(VALParameterReader.AttributeName, parameter.Name),
                                       new XAttribute(VALParameterReader.AttributeType, parameter.Type.Name));
            switch (parameter.Kind)
            {
                case ParameterKind.Array:
                    // An array parameter's Info must be an ArrayParameterInfo, or this cast throws
                    // InvalidCastException.
                    element.Add(new XAttribute(VALParameterReader.AttributeContainer, VALParameterReader.ArrayContainer),
                                new XAttribute(VALParameterReader.AttributeDimensions, ((ArrayParameterInfo)parameter.Info).dimension));
                    break;
                case ParameterKind.Hashtable:
                    element.Add(new XAttribute(VALParameterReader.AttributeContainer, VALParameterReader.HashtableContainer));
                    break;
                default:
                    element.Add(new XAttribute(VALParameterReader.AttributeContainer, VALParameterReader.ElementContainer));
                    // Version 1 always writes byValue, true or false. Other formats write use only
                    // for reference parameters, and readParameter maps the missing attribute back
                    // to by value.
                    if (m_format == ProgramFormat.VERSION1)
                        element.Add(new XAttribute(VALParameterReader.AttributeByValue, parameter.ByValue));
                    else if (!parameter.ByValue)
                        element.Add(new XAttribute(VALParameterReader.AttributeUse, VALParameterReader.ReferenceUse));
                    break;
            }
            return element;
        }

        private static XElement writeLocal(VALLocalVariable local)
        {
            var element = new XElement(ns + "Local",
                                       new XAttribute(VALParameterReader.AttributeName, local.Name),
                                       new XAttribute(VALParameterReader.AttributeType, local.Type.Name));
            // Every local that is not a hashtable is written as an array. For example, sizes [3,2]
            // become size="3 2", which readLocal splits back into the same sizes.
            if (local.Kind == LocalVariableKind.HASHTABLE)
                element.Add(new XAttribute(VALParameterReader.AttributeContainer, VALParameterReader.HashtableContainer));
            else
                element.Add(new XAttribute(VALParameterReader.AttributeContainer, VALParameterReader.ArrayContainer),
                            new XAttribute(VALParameterReader.AttributeSize, string.Join(" ", ((ArrayLocalVariableInfo)local.Info).sizes.Select(s => s.ToString(CultureInfo.InvariantCulture)))));
            return element;
        }
    }
}
