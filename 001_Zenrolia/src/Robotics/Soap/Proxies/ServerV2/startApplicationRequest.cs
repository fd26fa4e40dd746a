using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Zenrolia.Robotics.Soap.Proxies.ServerV2
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "startApplication", WrapperNamespace = "urn:CS8ServerV2",
        IsWrapped = true)]
    public class startApplicationRequest
    {
        [MessageHeader(Namespace = "CS8ServerV0")]
        public int sessionId;

        [MessageBodyMember(Namespace = "urn:CS8ServerV2", Order = 0)]
        [XmlElement(IsNullable = true, Form = XmlSchemaForm.Unqualified)]
        public string applicationPath;

        public startApplicationRequest()
        {
        }

        public startApplicationRequest(int sessionId, string applicationPath)
        {
            this.sessionId = sessionId;
            this.applicationPath = applicationPath;
        }
    }
}
