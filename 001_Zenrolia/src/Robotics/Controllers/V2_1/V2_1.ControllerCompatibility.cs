using Zenrolia.Robotics.Language.Types;
using System;
using System.Collections.ObjectModel;

// Disable warning: Missing XML comment for publicly visible type or member
#pragma warning disable 1591
namespace Zenrolia.Robotics.Controllers.V2_1
#pragma warning restore 1591
{
    internal class ControllerCompatibility : V2.ControllerCompatibility
    {
        /// <summary>
        /// Own static cache, separate from the V0 cache, so V2.1 and older generations never share
        /// one type list.
        /// </summary>
        private static ReadOnlyCollection<RoboticsType> s_roboticsTypes;

        private readonly Version m_version;

        /// <summary>
        /// Overridden so V2.1 returns its own list with the scara types; V2 inherits the V0 list
        /// without them.
        /// </summary>
        public override ReadOnlyCollection<RoboticsType> types
        {
            get
            {
                if(ControllerCompatibility.s_roboticsTypes == null)
                    ControllerCompatibility.s_roboticsTypes = ControllerCompatibility.NewSystemVARIABLE();
                return ControllerCompatibility.s_roboticsTypes;
            }
        }

        public override Version version
        {
            get
            {
                return this.m_version;
            }
        }

        /// <summary>
        /// V2.1 reports version 1.1 and inherits every path rule from V2.
        /// </summary>
        public ControllerCompatibility()
        {
            this.m_version = new Version(1, 1);
        }

        /// <summary>
        /// Same types as V0 plus scara config, joint and point, in a different order, so code must
        /// not rely on list positions matching between generations.
        /// </summary>
        private static ReadOnlyCollection<RoboticsType> NewSystemVARIABLE()
        {
            NumType numType = NumType.Instance;
            BooleanType booleanType = BooleanType.Instance;
            StringType stringType = StringType.Instance;
            TrsfType trsfType = TrsfType.Instance;
            FrameType frameType = FrameType.Instance;
            ShoulderType shoulderType = ShoulderType.Instance;
            ElbowType elbowType = ElbowType.Instance;
            WristType wristType = WristType.Instance;
            BlendingV0Type blendingV0Type = BlendingV0Type.Instance;
            MDescV0Type mdescType = MDescV0Type.Instance;
            ConfigBaseType configBaseType = ConfigBaseType.Instance;
            PointBaseType pointBaseType = PointBaseType.Instance;
            JointBaseType jointBaseTypes = JointBaseType.Instance;
            AnthroConfigType anthroConfigType = AnthroConfigType.Instance;
            AnthroJointType anthroJointTypes = AnthroJointType.Instance;
            AnthroPointType anthroPointTypes = AnthroPointType.Instance;
            ScaraConfigType scaraConfigType = ScaraConfigType.Instance;
            ScaraJointType scaraJointTypes = ScaraJointType.Instance;
            ScaraPointType scaraPointTypes = ScaraPointType.Instance;
            AioV0Type aioType = AioV0Type.Instance;
            DioV0Type dioType = DioV0Type.Instance;
            SioV0Type sioType = SioV0Type.Instance;
            ToolV0Type toolV0Type = ToolV0Type.Instance;

            // Grouped as basic types, configuration parts, base types, anthro, scara, motion, I/O,
            // then tool.
            return new ReadOnlyCollection<RoboticsType>(new RoboticsType[]
                                                        {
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
                                                            jointBaseTypes,

                                                            anthroConfigType,
                                                            anthroJointTypes,
                                                            anthroPointTypes,

                                                            scaraConfigType,
                                                            scaraJointTypes,
                                                            scaraPointTypes,

                                                            blendingV0Type,
                                                            mdescType,

                                                            aioType,
                                                            dioType,
                                                            sioType,

                                                            toolV0Type
                                                        });
        }
    }
}
