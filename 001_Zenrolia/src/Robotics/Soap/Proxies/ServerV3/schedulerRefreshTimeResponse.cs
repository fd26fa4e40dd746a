namespace Zenrolia.Robotics.Soap.Proxies.ServerV3
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "schedulerRefreshTimeResponse", WrapperNamespace = "urn:CS8ServerV3", IsWrapped = true)]
    public class schedulerRefreshTimeResponse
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

        [MessageBodyMemberAttribute(Namespace = "urn:CS8ServerV3", Order = 3)]
        [XmlElementAttribute(Form = XmlSchemaForm.Unqualified)]
        public double elapsedTime;

        public schedulerRefreshTimeResponse()
        {
        }

        public schedulerRefreshTimeResponse(SchedulingMode schedulingMode, bool motionEmpty, RobotPos[] allRobotsPos, double elapsedTime)
        {
            this.schedulingMode = schedulingMode;
            this.motionEmpty = motionEmpty;
            this.allRobotsPos = allRobotsPos;
            this.elapsedTime = elapsedTime;
        }
    }
}
