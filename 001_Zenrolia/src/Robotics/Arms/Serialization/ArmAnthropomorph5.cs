using System.Xml.Serialization;

namespace Zenrolia.Robotics.Arms.Serialization
{
    [XmlRootAttribute("arm")]
    public sealed class _ArmAnthropomorph5 : _Arm
    {
        public _ArmAnthropomorph5() : base() { }
        internal _ArmAnthropomorph5(IArm _arm)
            : base(_arm)
        {
        }
    }

    [XmlRootAttribute("arm")]
    public sealed class _ArmScara : _Arm
    {
        public _ArmScara() : base() { }
        /// <summary>
        /// Fills the SCARA-specific cable flag and two size strings on top of what the base arm
        /// copies.
        /// </summary>
        internal _ArmScara(IScaraArm _arm)
            : base(_arm)
        {
            // Replaces the field default so the cable entry keeps its name before its value is set
            // below.
            m_bools = new _XmlType<bool>(XmlConstant.Cable);
            // Length and diameter are written with the current culture's ToString, so the decimal
            // separator follows the machine that writes the file.
            m_strings.Add(new _XmlType<string>(XmlConstant.Length, _arm.Length.ToString()));
            m_strings.Add(new _XmlType<string>(XmlConstant.Diameter, _arm.Diameter.ToString()));
            m_bools.value = _arm.UserCable;
        }

        private _XmlType<bool> m_bools = new _XmlType<bool>(XmlConstant.Cable);

        [XmlElement("Bool")]
        public _XmlType<bool> bools
        {
            set { m_bools = value; }
            get { return m_bools; }
        }
    }
}
