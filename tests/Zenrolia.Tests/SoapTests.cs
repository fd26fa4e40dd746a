using System;
using System.Linq;
using System.Reactive.Linq;
using System.ServiceModel;
using System.Text;
using ControllerServer;
using Xunit;
using Zenrolia.Robotics;
using Zenrolia.Robotics.Soap;
using Zenrolia.Robotics.Soap.Proxies;
using Zenrolia.Robotics.Soap.Proxies.ServerV2;
using V3 = Zenrolia.Robotics.Soap.Proxies.ServerV3;

namespace Zenrolia.Tests
{
    /// <summary>The SOAP client against the controller stand-in, started on 127.0.0.1 on a free port.</summary>
    public partial class SoapTests : IDisposable
    {
        /// <summary>
        /// Shared with the server, so tests set applications, variables or I/Os here and then check
        /// the server's view of them.
        /// </summary>
        readonly ControllerState state = new ControllerState();
        readonly SoapServer server;

        public SoapTests()
        {
            state.Users["default"] = "";
            // Port 0 lets the system choose a free port, which is read back through server.Port
            // and server.Address.
            server = new SoapServer(state, 0);
            server.Start();
        }

        public void Dispose() => server.Dispose();

        /// <summary>
        /// The level decides which proxy class ConnectTo returns, and the password defaults to the
        /// empty one set for default.
        /// </summary>
        SoapProxyV0 Connect(ProxyFactory.ConnexionLevel level, string password = "") =>
            ProxyFactory.ConnectTo("127.0.0.1", server.Port, "default", password, level);

        [Fact]
        public void ConnectTo_picks_the_highest_server_reads_versions_and_logs_out()
        {
            // HIGHER_LEVEL gets the V2 proxy from this server, which reports compatibility 9 both
            // as text and through GetControllerVersion.
            var proxy = Connect(ProxyFactory.ConnexionLevel.HIGHER_LEVEL);
            Assert.IsType<SoapProxyV2>(proxy);
            Assert.Equal("9", proxy.GetCompatibilityAsync().Wait());
            var version = proxy.GetControllerVersion(out var compatibility);
            Assert.Equal(9, compatibility);
            Assert.NotNull(version);
            proxy.Dispose();
            // After Dispose, a raw V0 client that calls getRobots with session 1 must get a server
            // fault, which the test takes as the sign of the logout.
            Assert.Throws<FaultException<Zenrolia.Robotics.Soap.Proxies.ServerV0.ServerException>>(() => new Zenrolia.Robotics.Soap.Proxies.ServerV0.CS8ServerV0PortTypeClient(new BasicHttpBinding(), new EndpointAddress(server.Address)).getRobots(1));
        }

        [Fact]
        public void ConnectTo_gives_each_requested_level_and_refuses_a_server_too_old()
        {
            using (var v0 = Connect(ProxyFactory.ConnexionLevel.SERVER_VO))
                Assert.IsType<SoapProxyV0>(v0);
            using (var v1 = Connect(ProxyFactory.ConnexionLevel.SERVER_V1))
                Assert.IsType<SoapProxyV1>(v1);
            // Once the reported SOAP version drops to 1.15, HIGHER_LEVEL stops at V1 and an
            // explicit V2 request fails.
            state.SoapVersion = "1.15";
            using (var highest = Connect(ProxyFactory.ConnexionLevel.HIGHER_LEVEL))
                Assert.IsType<SoapProxyV1>(highest);
            Assert.Throws<SoapVersionNotManagedException>(() => Connect(ProxyFactory.ConnexionLevel.SERVER_V2));
        }

        [Fact]
        public void ConnectTo_turns_failures_into_library_exceptions()
        {
            // A wrong password and a stopped server both come back as CustomSoapException.
            Assert.Throws<CustomSoapException>(() => Connect(ProxyFactory.ConnexionLevel.HIGHER_LEVEL, "wrong"));
            server.Dispose();
            Assert.Throws<CustomSoapException>(() => Connect(ProxyFactory.ConnexionLevel.HIGHER_LEVEL));
        }

        [Fact]
        public void GetRobotAsync_lists_the_arms()
        {
            using var proxy = Connect(ProxyFactory.ConnexionLevel.SERVER_VO);
            // Single also asserts that the server reports exactly one arm.
            var arm = proxy.GetRobotAsync().Wait().Single();
            Assert.Equal("TS2", arm.Name);
            Assert.Equal("60", arm.Revision);
            Assert.Equal(Zenrolia.Robotics.Arms.Kinematic.SCARA, arm.Kinematic);
            Assert.Equal(Zenrolia.Robotics.Arms.Axis3Length.L200, arm.Length);
        }

        [Fact]
        public void GetApplicationsAsync_lists_the_applications()
        {
            state.Applications["cell"] = "Disk://cell/cell.pjx";
            using var proxy = (SoapProxyV1)Connect(ProxyFactory.ConnexionLevel.SERVER_V1);
            Assert.Equal("cell", proxy.GetApplicationsAsync().Wait().Single().name);
        }

        [Fact]
        public void Tasks_are_suspended_stepped_inspected_resumed_and_killed()
        {
            // The application is registered in the state so that startApplication finds it, and
            // the start yields a single task.
            state.Applications["cell"] = "Disk://cell/cell.pjx";
            using var proxy = (SoapProxyV2)Connect(ProxyFactory.ConnexionLevel.SERVER_V2);
            proxy.soapServerV2.startApplication(proxy.SessionId, "Disk://cell/cell.pjx");
            // The stack frame and watch calls read this value later, and both must show nCount
            // with 3.
            state.Variables["nCount"] = "3";
            var task = proxy.GetTasksAsync().Wait().Single();
            proxy.SuspendAsync(task.name, task.createdBy).Wait();
            proxy.StepOverAsync(task.name, task.createdBy).Wait();
            Assert.Equal(2, proxy.GetCallstackAsync(task.name, task.createdBy).Wait().Single().programLine.line);
            Assert.Contains("nCount", Encoding.UTF8.GetString(proxy.GetStackFrameAsync(task.name, task.createdBy, 0).Wait()));
            Assert.Contains("value=\"3\"", Encoding.UTF8.GetString(proxy.GetWatchesAsync(new[] { new SoapData { name = "nCount" } }).Wait()));
            proxy.ResumeAsync(task.name, task.createdBy).Wait();
            Assert.Equal("RUNNING", proxy.GetTasksAsync().Wait().Single().state);
            // Kill removes the task from the state, so a second kill finds nothing and raises
            // TaskNotFoundException.
            proxy.KillAsync(task.name, task.createdBy).Wait();
            Assert.Empty(state.Tasks);
            Assert.Throws<TaskNotFoundException>(() => proxy.KillAsync(task.name, task.createdBy).Wait());
        }

        [Fact]
        public void Breakpoints_events_and_modified_projects_reach_the_controller()
        {
            using var proxy = (SoapProxyV2)Connect(ProxyFactory.ConnexionLevel.SERVER_V2);
            var line = new SoapProgramLine { project = "cell", program = "start", line = 4 };
            Assert.True(proxy.SetBreakpointsAsync(new[] { new SoapBreakpoint { programLine = line } }).Wait().Single().set);
            Assert.Equal(4, proxy.GetBreakpointsAsync().Wait().Single().programLine.line);
            proxy.ClearAllBreakpointsAsync().Wait();
            // With no breakpoints left, the server returns null rather than an empty array.
            Assert.Null(proxy.GetBreakpointsAsync().Wait());
            // Nothing has to listen on the event URL, because the test checks only that the
            // subscription and its interval of 100 are stored in the state.
            proxy.SubscribeToAsync("http://127.0.0.1:1/events", 100).Wait();
            Assert.Equal(100, state.Subscription?.Interval);
            proxy.UnsubscribeToAsync().Wait();
            Assert.Null(state.Subscription);
            proxy.SetProjectModifiedAsync("cell").Wait();
            Assert.Contains("cell", state.ModifiedProjects);
        }

        [Fact]
        public void Physical_ios_are_locked_written_and_unlocked()
        {
            state.Ios["dio1"] = new ControllerState.Io { Description = "gripper" };
            using var proxy = (SoapProxyV2)Connect(ProxyFactory.ConnexionLevel.SERVER_V2);
            // Locking dio1 at value 1 makes a write of 0 fail until it is unlocked, and unlocking
            // returns the I/O's description.
            Assert.True(proxy.LockIoAsync(new[] { "dio1" }, new double?[] { 1 }).Wait().Single().success);
            Assert.False(proxy.WriteIoAsync("dio1", 0).Wait().success);
            Assert.Equal("gripper", proxy.UnlockIoAsync(new[] { "dio1" }).Wait().Single().description);
            Assert.True(proxy.WriteIoAsync("dio1", 0).Wait().success);
            // The full I/O dump shows the written value and that the lock has been released.
            Assert.Contains("name=\"dio1\" value=\"0\" locked=\"false\"", Encoding.UTF8.GetString(proxy.GetAllPhysicalIosAsync().Wait()));
        }

        [Fact]
        public void Motion_kinematics_power_and_scheduling_go_through_the_V3_client()
        {
            using var proxy = Connect(ProxyFactory.ConnexionLevel.SERVER_VO);
            var session = proxy.SessionId;
            // The V3 calls go through a generated client on the /v3SoapServer path, reusing the
            // session opened by the V0 proxy.
            var v3 = new V3.CS8ServerV3PortTypeClient("CS8ServerV3PortSoap11", server.Address + "/v3SoapServer");
            // A move before power is on is refused with -1 and SCSV3MOTNOTREADY.
            Assert.Equal(-1, v3.moveJJ(session, 0, new double[] { 10, 20, 0, 0 }, new V3.MotionDesc(), out var notReady));
            Assert.Equal(V3.MotionReturnCode.SCSV3MOTNOTREADY, notReady);
            Assert.Equal(V3.PowerReturnCode.POWERNOERR, v3.setPower(session, true));
            v3.moveJJ(session, 0, new double[] { 10, 20, 5, 0 }, new V3.MotionDesc(), out var moved);
            Assert.Equal(V3.MotionReturnCode.SCSV3MOTNOERR, moved);
            v3.setSchedulingMode(session, V3.SchedulingMode.SCHEDULINGEXTERNAL);
            // With external scheduling, a refresh returns the mode, reports empty as true and
            // gives the current positions.
            Assert.Equal(V3.SchedulingMode.SCHEDULINGEXTERNAL, v3.schedulerRefresh(session, out var empty, out var positions));
            Assert.True(empty);
            // Forward kinematics on the first position, then reverse kinematics with the
            // configuration it returned, must give back joints 10 and 20 of the move to 6 decimal
            // places.
            var frame = v3.forwardKin(session, 0, positions[0].joint, out var config);
            var joints = v3.reverseKin(session, 0, new double[4], frame, config, null, out var result);
            Assert.Equal(V3.ReversingResult.REVERSEOK, result);
            Assert.Equal(10, joints[0], 6);
            Assert.Equal(20, joints[1], 6);
        }
    }
}
