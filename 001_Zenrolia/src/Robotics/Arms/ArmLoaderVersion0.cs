using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Zenrolia.IO;
using Zenrolia.Robotics.Arms.Serialization;

namespace Zenrolia.Robotics.Arms
{
    /// <summary>
    /// Reads and writes the arm file of the first controller versions: the &lt;arm&gt; document
    /// of the XmlSerializer classes of Arms.Serialization. The file names the model as
    /// "name-revision"; the model is taken from the catalogue given to load.
    /// </summary>
    public class ArmLoaderVersion0 : IArmLoader
    {
        public virtual IArm load(IEnumerable<IModel> x_models, Stream x_stream)
        {
            if (x_models == null) throw new ArgumentNullException("x_models");
            if (x_stream == null) throw new ArgumentNullException("x_stream");

            // The SCARA form holds every entry the other forms hold, plus the cable flag.
            _ArmScara arm = (_ArmScara)new XmlSerializer(typeof(_ArmScara)).Deserialize(x_stream);
            var strings = (arm.strings ?? new List<_XmlType<string>>())
                .Where(x_item => x_item.name != null)
                .GroupBy(x_item => x_item.name)
                .ToDictionary(x_group => x_group.Key, x_group => x_group.First().value ?? string.Empty);
            bool userCable = arm.bools != null && arm.bools.name == XmlConstant.Cable && arm.bools.value;
            return createArm(x_models, strings, userCable);
        }

        public virtual void save(IArm x_arm, IFileManager x_mgr, string x_fileName)
        {
            if (x_mgr == null) throw new ArgumentNullException("x_mgr");
            if (x_fileName == null) throw new ArgumentNullException("x_fileName");

            _Arm arm = toXml(x_arm);
            using (Stream stream = x_mgr.getStream(x_fileName, FileMode.Create, FileAccess.Write))
            {
                new XmlSerializer(arm.GetType()).Serialize(stream, arm);
            }
        }

        /// <summary>
        /// Builds the XML form that matches the kind of the arm.
        /// </summary>
        internal static _Arm toXml(IArm x_arm)
        {
            if (x_arm == null) throw new ArgumentNullException("x_arm");

            IScaraArm scara = x_arm as IScaraArm;
            if (scara != null)
                return new _ArmScara(scara);
            switch (x_arm.Kinematic)
            {
                case Kinematic.ANTHROPOMORPH5:
                    return new _ArmAnthropomorph5(x_arm);
                case Kinematic.ANTHROPOMORPHPARALLEL6:
                    return new _ArmAnthropomorphParallel6(x_arm);
            }
            AnthropomorphArm anthropomorph = x_arm as AnthropomorphArm;
            if (anthropomorph != null)
                return new _ArmAnthropomorph6(anthropomorph);
            throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "Arm kinematic {0} cannot be saved", x_arm.Kinematic));
        }

        /// <summary>
        /// Finds the model named in the file and builds the arm. Among the models of that name and
        /// revision, the one whose mount (and, for a SCARA, length and diameter) matches the file
        /// is preferred; an entry missing from the file does not count against a model. The mount is
        /// written in lower case, so it is read without regard to case.
        /// </summary>
        internal static IArm createArm(IEnumerable<IModel> x_models, IDictionary<string, string> x_strings, bool x_userCable)
        {
            string name;
            if (!x_strings.TryGetValue("name", out name))
                throw new InvalidDataException("The arm file names no model");
            string mountText;
            MountType mount = x_strings.TryGetValue("mount", out mountText)
                ? Mount.fromInvariantString(mountText.ToUpperInvariant())
                : MountType.NONE;
            string length, diameter;
            x_strings.TryGetValue(XmlConstant.Length, out length);
            x_strings.TryGetValue(XmlConstant.Diameter, out diameter);

            List<IModel> candidates = x_models.Where(x_model => x_model.Name + "-" + x_model.Revision == name).ToList();
            ScaraModel scaraCandidate;
            IModel model = candidates.FirstOrDefault(x_model => x_model.Mounting == mount
                    && ((scaraCandidate = x_model as ScaraModel) == null
                        || ((length == null || scaraCandidate.Length.ToString() == length)
                            && (diameter == null || scaraCandidate.Diameter.ToString() == diameter))))
                ?? candidates.FirstOrDefault();
            if (model == null)
                throw new InvalidDataException(string.Format(CultureInfo.InvariantCulture, "Unknown arm model '{0}'", name));

            ScaraModel scaraModel = model as ScaraModel;
            if (scaraModel != null)
                return new ScaraArm(scaraModel, x_userCable);
            AnthropomorphModel anthropomorphModel = model as AnthropomorphModel;
            if (anthropomorphModel != null)
                return new AnthropomorphArm(anthropomorphModel);
            throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "Arm kinematic {0} is not supported", model.Kinematic));
        }
    }
}
