using Zenrolia.Robotics.Arms;
using Zenrolia.Robotics.Soap.Proxies.ServerV0;

namespace Zenrolia.Robotics.Soap.Proxies
{
    /// <summary>
    /// Arm model description built from the controller's Robot record.
    /// </summary>
    public struct ArmDefinition
    {
        public string Name           { get; private set; }
        public Arms.Kinematic Kinematic   { get; private set; }
        public Arms.MountType Mounting    { get; private set; }
        public string Revision       { get; private set; }
        public string Tuning         { get; private set; }
        public Axis3Diameter Diameter { get; private set; }
        public Axis3Length Length     { get; private set; }

        internal static ArmDefinition FromRobot(Robot robot)
        {
            // The arm string is split on '-': the first part is the name and the second, if
            // present, the revision; e.g. "A-B" gives name A and revision B.
            string[] components = robot.arm.Split('-');

            ArmDefinition result = new ArmDefinition();
            result.Name = components[0];
            result.Kinematic = SoapProxyV0.ToKinematic(robot.kinematic);
            result.Revision = (components.Length > 1) ? components[1] : string.Empty;
            result.Mounting = SoapProxyV0.ToMountType(robot.mountType);
            result.Tuning   = robot.tuning;
            // Axis 3 length and diameter are only filled for SCARA arms; for others they keep
            // their default values.
            if (result.Kinematic == Arms.Kinematic.SCARA)
            {
                result.Length = SoapProxyV0.ToAxis3Length(robot.lengthAxis3 );
                result.Diameter = SoapProxyV0.ToAxis3Diameter(robot.diameterAxis3);
            }

            return result;
        }

        public override string ToString()
        {
            // The axis 3 dimensions are left out when Diameter is None.
            return string.Format("{0} - Revision {1} - Tuning {2} - {3}{4}", Name, Revision, Tuning, Mounting, (Diameter == Axis3Diameter.None) ? null : string.Format(" , {0}mm diameter, {1}mm length", Diameter, Length));
        }
    }
}
