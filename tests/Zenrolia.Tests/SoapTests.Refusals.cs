/*
 * Drives the SOAP proxies into controller refusals and checks which library exception each one
 * becomes. The observable's Wait rethrows the error, so Assert.Throws sees the mapped exception
 * directly.
 */
using System.Linq;
using System.Reactive.Linq;
using Xunit;
using Zenrolia.Robotics.Soap;
using Zenrolia.Robotics.Soap.Proxies;

namespace Zenrolia.Tests
{
    /// <summary>The controller's refusals, carried in the fault detail, reach the library's exceptions.</summary>
    public partial class SoapTests
    {
        [Fact]
        public void A_session_logged_out_behind_the_proxy_gives_SessionHasExpiredException()
        {
            using var proxy = Connect(ProxyFactory.ConnexionLevel.SERVER_VO);
            // Logging out through the raw V0 server, behind the proxy's back, leaves the proxy
            // holding a session id that has expired.
            proxy.SoapServerV0.logout(proxy.SessionId);
            Assert.Throws<SessionHasExpiredException>(() => proxy.GetRobotAsync().Wait());
        }

        [Fact]
        public void Debugging_refusals_give_their_exceptions()
        {
            state.Applications["cell"] = "Disk://cell/cell.pjx";
            using var proxy = (SoapProxyV2)Connect(ProxyFactory.ConnexionLevel.SERVER_V2);
            proxy.soapServerV2.startApplication(proxy.SessionId, "Disk://cell/cell.pjx");
            var task = proxy.GetTasksAsync().Wait().Single();
            // The task is running, not suspended, so stepping is refused with a message that says
            // so.
            var running = Assert.Throws<CustomSoapException>(() => proxy.StepOverAsync(task.name, task.createdBy).Wait());
            Assert.Contains("is not suspended", running.Message);
            // The running task has no stack frame 5.
            Assert.Throws<StackFrameNotFoundException>(() => proxy.GetStackFrameAsync(task.name, task.createdBy, 5).Wait());
        }
    }
}
