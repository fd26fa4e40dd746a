using System.Xml.Serialization;

namespace Zenrolia.Robotics.Arms.Serialization
{
    /// <summary>
    /// The parameterless constructor is needed by XmlSerializer; the other one builds from a live
    /// arm.
    /// </summary>
    [XmlRoot("arm")]
    public sealed class _ArmAnthropomorph6 : _Arm
    {
        public _ArmAnthropomorph6()
        {
        }

        internal _ArmAnthropomorph6(AnthropomorphArm x_arm) : base(x_arm)
        {
        }
    }
}
