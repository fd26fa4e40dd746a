using System.Xml.Serialization;


namespace Zenrolia.Robotics.Arms.Serialization
{
    [XmlRootAttribute("arm")]
    public sealed class _ArmAnthropomorphParallel6 : _Arm
    {
        /// <summary>
        /// Parameterless constructor lets XmlSerializer build the arm when reading; the internal
        /// one copies from a live arm for writing.
        /// </summary>
        public _ArmAnthropomorphParallel6() : base() { }
        internal _ArmAnthropomorphParallel6(IArm _arm) : base(_arm) { }       

    }
}
