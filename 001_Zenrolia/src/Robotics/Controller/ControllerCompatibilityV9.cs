using System;
using Zenrolia.Robotics.Language.Types;
using System.Collections.ObjectModel;

namespace Zenrolia.Robotics.Controller
{
    /// <summary>
    /// Compatibility level 9.0; its type list is built once and shared by all instances, and the
    /// subclass for later versions reuses it.
    /// </summary>
    internal class ControllerCompatibilityV9 : ControllerCompatibilityV6
    {
        private static ReadOnlyCollection<RoboticsType> s_types;

        public ControllerCompatibilityV9() : base(new Version(9, 0))
        {
        }

        public override ReadOnlyCollection<RoboticsType> types
        {
            get
            {
                // Lazy fill without a lock; concurrent first reads can each build a list, and the
                // last one stored wins.
                return s_types ?? (s_types = CreateTypes9());
            }
        }

        /// <summary>
        /// The order of the list is the order types are offered.
        /// </summary>
        private static ReadOnlyCollection<RoboticsType> CreateTypes9()
        {
            NumType numType = NumType.Instance;
            BooleanType booleanType = BooleanType.Instance;
            StringType stringType = StringType.Instance;
            TrsfType trsfType = TrsfType.Instance;
            FrameType frameType = FrameType.Instance;
            ShoulderType shoulderType = ShoulderType.Instance;
            ElbowType elbowType = ElbowType.Instance;
            WristType wristType = WristType.Instance;
            ConfigBaseType configBaseType = ConfigBaseType.Instance;
            PointBaseType pointBaseType = PointBaseType.Instance;
            JointBaseType jointBaseType = JointBaseType.Instance;
            AnthroConfigType anthroConfigType = AnthroConfigType.Instance;
            AnthroJointType anthroJointType = AnthroJointType.Instance;
            AnthroPointType anthroPointType = AnthroPointType.Instance;
            ScaraConfigType scaraConfigType = ScaraConfigType.Instance;
            ScaraJointType scaraJointType = ScaraJointType.Instance;
            ScaraPointType scaraPointType = ScaraPointType.Instance;
            BlendingV1Type blendingV1Type = BlendingV1Type.Instance;
            MDescV1Type mDescV1Type = MDescV1Type.Instance;
            AioV1Type aioV1Type = AioV1Type.Instance;
            DioV1Type dioV1Type = DioV1Type.Instance;
            SioV1Type sioV1Type = SioV1Type.Instance;
            // Unlike the other types, the tool type is a new instance rather than the shared one,
            // so the default gripper link set here does not affect other versions.
            ToolV1Type toolV1Type = new ToolV1Type();
            toolV1Type.DefaultGripperLink = string.Empty;
            return new ReadOnlyCollection<RoboticsType>(new RoboticsType[] { 
                        numType, 
                        stringType, 
                        booleanType,
                        trsfType,
                        frameType,
                        shoulderType,
                        elbowType,
                        wristType,
                        configBaseType,
                        pointBaseType,
                        jointBaseType,
                        anthroConfigType,
                        anthroJointType,
                        anthroPointType,
                        scaraConfigType,
                        scaraJointType,
                        scaraPointType,
                        blendingV1Type,
                        mDescV1Type,
                        aioV1Type,
                        dioV1Type,
                        sioV1Type,
                        toolV1Type
            });
        }
    }
}
