/*
 * Loads an arm from a configuration document by reading its String and Bool entries with LINQ to
 * XML, then hands them to the inherited createArm. Saving first serializes the arm's inherited
 * toXml form into an in-memory document. It then merges each entry of that document into the
 * existing file, or into a new arm root when the file is absent. String and Bool entries go
 * through CFXHelper, and the merged document overwrites the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using Zenrolia.IO;
using Zenrolia.Robotics.Arms.Serialization;
using Zenrolia.Robotics.Controller;

namespace Zenrolia.Robotics.Arms
{
    /// <summary>
    /// Reads and writes the arm.cfx file of the user configuration (controller version 2 and
    /// later). The file has the entries of the version 0 arm file, but it is a configuration file
    /// that may hold other entries: saving updates the arm entries in place, like CFXHelper does
    /// for controller.cfx, and keeps the rest.
    /// </summary>
    public class ArmLoaderVersion2 : ArmLoaderVersion0
    {
        public override IArm load(IEnumerable<IModel> x_models, Stream x_stream)
        {
            if (x_models == null) throw new ArgumentNullException("x_models");
            if (x_stream == null) throw new ArgumentNullException("x_stream");

            XElement root = XDocument.Load(x_stream).Root;
            // Duplicate names keep the first entry, entries without a name are dropped, and a
            // missing value attribute becomes an empty string.
            var strings = root.Elements("String")
                .Where(x_element => x_element.Attribute("name") != null)
                .GroupBy(x_element => (string)x_element.Attribute("name"))
                .ToDictionary(x_group => x_group.Key, x_group => (string)x_group.First().Attribute("value") ?? string.Empty);
            XElement cable = root.Elements("Bool").FirstOrDefault(x_element => (string)x_element.Attribute("name") == XmlConstant.Cable);
            // A cable entry with no value attribute counts as false.
            bool userCable = cable != null && (bool?)cable.Attribute("value") == true;
            return createArm(x_models, strings, userCable);
        }

        public override void save(IArm x_arm, IFileManager x_mgr, string x_fileName)
        {
            if (x_mgr == null) throw new ArgumentNullException("x_mgr");
            if (x_fileName == null) throw new ArgumentNullException("x_fileName");

            _Arm arm = toXml(x_arm);
            XDocument written = new XDocument();
            using (var writer = written.CreateWriter())
            {
                new XmlSerializer(arm.GetType()).Serialize(writer, arm);
            }

            XDocument document;
            if (x_mgr.fileExist(x_fileName))
            {
                // The whole existing file is loaded and its stream closed before the file is
                // reopened with FileMode.Create, which truncates it.
                using (Stream stream = x_mgr.getStream(x_fileName, FileMode.Open, FileAccess.Read))
                {
                    document = XDocument.Load(stream);
                }
            }
            else
            {
                document = new XDocument(new XElement("arm"));
            }

            foreach (XElement entry in written.Root.Elements())
            {
                string name = (string)entry.Attribute("name");
                if (entry.Name == "String")
                {
                    CFXHelper.writeStringElement(document.Root, name, (string)entry.Attribute("value"));
                }
                else if (entry.Name == "Bool")
                {
                    CFXHelper.writeBooleanElement(document.Root, name, (bool)entry.Attribute("value"));
                }
                else
                {
                    // Only the first element with the same tag and name attribute is replaced; any
                    // further duplicates stay in the file.
                    XElement old = document.Root.Elements(entry.Name).FirstOrDefault(x_element => (string)x_element.Attribute("name") == name);
                    if (old != null)
                        old.ReplaceWith(entry);
                    else
                        document.Root.Add(entry);
                }
            }

            using (Stream stream = x_mgr.getStream(x_fileName, FileMode.Create, FileAccess.Write))
            {
                document.Save(stream);
            }
        }
    }
}
