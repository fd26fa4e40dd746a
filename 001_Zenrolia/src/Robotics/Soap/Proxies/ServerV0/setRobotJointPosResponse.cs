namespace Zenrolia.Robotics.Soap.Proxies.ServerV0
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "setRobotJointPosResponse", WrapperNamespace = "CS8ServerV0", IsWrapped = true)]
    public class setRobotJointPosResponse
    {
        public setRobotJointPosResponse()
        {
        }
    }
}
