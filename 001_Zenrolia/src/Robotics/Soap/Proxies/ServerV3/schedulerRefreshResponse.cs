namespace Zenrolia.Robotics.Soap.Proxies.ServerV3
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "schedulerRefreshResponse", WrapperNamespace = "urn:CS8ServerV3", IsWrapped = true)]
    public class schedulerRefreshResponse
    {
        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV3", Order = 0)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified)]
        public SchedulingMode schedulingMode;

        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV3", Order = 1)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified)]
        public bool motionEmpty;

        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV3", Order = 2)]
        [XmlElementAttribute("allRobotsPos", Form = XmlSchemaForm.Unqualified, IsNullable = true)]
        public RobotPos[] allRobotsPos;

        public schedulerRefreshResponse()
        {
        }

        public schedulerRefreshResponse(SchedulingMode schedulingMode, bool motionEmpty, RobotPos[] allRobotsPos)
        {
            this.schedulingMode = schedulingMode;
            this.motionEmpty = motionEmpty;
            this.allRobotsPos = allRobotsPos;
        }
    }
}
