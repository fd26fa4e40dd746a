// Stand-in for the robot controller's SOAP service: the controller's state and the answer to each operation,
// computed from the request and that state. A licence check (checkLicense) always answers LICENSE-INVALID.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace ControllerServer
{
    public sealed class ControllerState
    {
        public sealed class Robot
        {
            /// <summary>
            /// The arm and its options are fixed values in this stub, so getRobots always reports
            /// this one configuration, unlike a real controller, which reports the arm actually
            /// connected to it.
            /// </summary>
            public string Arm = "TS2-60-R1";
            public string Kinematic = "KINEMATIC-SCARA";
            public string MountType = "MOUNTTYPE-FLOOR";
            public string Tuning = "default";
            public string LengthAxis3 = "LENGTHAXIS3-L200";
            public string DiameterAxis3 = "DIAMETERAXIS3-D20";
            /// <summary>Lengths of the two horizontal links, in mm (a SCARA arm).</summary>
            public double Link1 = 350, Link2 = 250;
            /// <summary>Joints in degrees, and mm for the third.</summary>
            public double[] Joints = new double[4];
        }

        public sealed class Task
        {
            public string Name, CreatedBy, State = "RUNNING";
            /// <summary>Call stack, innermost frame first: program and line.</summary>
            public List<(string Project, string Program, int Line)> Frames = new List<(string, string, int)>();
        }

        public sealed class Io
        {
            public double Value;
            public bool Locked;
            public string Description;
        }

        public readonly Dictionary<string, string> Users = new Dictionary<string, string>();
        public string SoapVersion = "2.10";
        public string Compatibility = "9";
        public string ControllerVersion = "s8.10";
        public readonly HashSet<string> Servers = new HashSet<string> { "/usr/vendor/bin/PSM_Server/controller_stalog_Api", "controller_stalog_Api" };
        /// <summary>
        /// The serial number is a fixed value here, so getControllerParameters and
        /// getExtendedParameters always return it, whereas a real controller reports its own serial
        /// number.
        /// </summary>
        public readonly Dictionary<string, string> Parameters = new Dictionary<string, string> { { "SerialNumber", "F00/000000" } };
        public readonly List<Robot> Robots = new List<Robot> { new Robot() };
        public readonly Dictionary<string, string> Applications = new Dictionary<string, string>();
        public readonly List<Task> Tasks = new List<Task>();
        public readonly Dictionary<string, string> Variables = new Dictionary<string, string>();
        public readonly List<(string Project, string Program, int Line)> Breakpoints = new List<(string, string, int)>();
        public readonly Dictionary<string, Io> Ios = new Dictionary<string, Io>();
        public readonly HashSet<string> ModifiedProjects = new HashSet<string>();
        public readonly Dictionary<string, byte[]> Projects = new Dictionary<string, byte[]>();
        public readonly Dictionary<(string, string, int), string> Lines = new Dictionary<(string, string, int), string>();
        public (string Url, int Interval)? Subscription;
        public bool Power;
        public bool MotionStopped;
        public string SchedulingMode = "SCHEDULING-INTERNAL";
        public double ElapsedTime;

        /// <summary>The start of the error keys the client turns into its exceptions (ProxyFactory.FaultExceptionHandling).</summary>
        const string Refusal = "server.CollaborativeSafeException.";

        readonly HashSet<int> sessions = new HashSet<int>();
        readonly List<(Robot Robot, double[] Joints)> pendingMotions = new List<(Robot, double[])>();
        int lastSession, lastMotion;
        readonly object gate = new object();

        public ControllerState()
        {
            Parameters["version"] = ControllerVersion;
        }

        static string Text(XElement op, string name) => (string)op.Element(name);
        static int Int(XElement op, string name) => (int)op.Element(name);
        static double[] Doubles(XElement op, string name) => op.Elements(name).Select(e => (double)e).ToArray();
        static string Number(double value) => value.ToString("R", CultureInfo.InvariantCulture);
        static IEnumerable<XElement> Numbers(string name, IEnumerable<double> values) => values.Select(v => new XElement(name, Number(v)));

        static (string, string, int) Line(XElement line) =>
            ((string)line.Element("project"), (string)line.Element("program"), (int?)line.Element("line") ?? 0);

        static XElement LineElement(string name, (string Project, string Program, int Line) line) =>
            new XElement(name, new XElement("project", line.Project), new XElement("program", line.Program), new XElement("line", line.Line));

        static XElement Mime(XElement data) => new XElement("data", new XElement("data", Convert.ToBase64String(Encoding.UTF8.GetBytes(data.ToString()))));

        /// <summary>The reply to an operation: the content of its response element.</summary>
        public XElement Answer(XElement op, int? session)
        {
            lock (gate)
            {
                var name = op.Name.LocalName;
                var content = name == "login" || name == "ping" || name == "getSoapServerVersion" || name == "findServer"
                    ? Answer(name, op, session)
                    : session.HasValue && sessions.Contains(session.Value) ? Answer(name, op, session) : throw new ControllerFault(Refusal + "vi_SessionHasExpired", "there is no more session (logged out or expired)");
                // unlockAllIos answers with the lockAllIos reply, as the client expects.
                return new XElement(op.Name.Namespace + (name == "unlockAllIos" ? "lockAllIos" : name) + "Response", content);
            }
        }

        object Answer(string name, XElement op, int? session)
        {
            switch (name)
            {
                // V0
                case "login":
                    if (Users.TryGetValue(Text(op, "user") ?? "", out var password) && password == (Text(op, "pwd") ?? ""))
                    {
                        sessions.Add(++lastSession);
                        return new[] { new XElement("sessionId", lastSession), new XElement("sid", lastSession) };
                    }
                    return new[] { new XElement("sessionId", 0), new XElement("sid", 0) };
                case "logout":
                    sessions.Remove(session.Value);
                    return null;
                case "ping":
                    return new XElement("message", Text(op, "message"));
                case "getSoapServerVersion":
                    return new XElement("server", new XElement("version", SoapVersion));
                case "findServer":
                    return new XElement("found", Servers.Contains(Text(op, "serverName") ?? ""));
                case "getCS8Versions":
                    return new XElement("out", new XElement("name", "CS8"), new XElement("version", ControllerVersion));
                case "getControllerParameters":
                    return Parameters.Select(p => new XElement("out", new XElement("key", p.Key), new XElement("value", p.Value)));
                case "getCS8Compatibility":
                    return new XElement("compatibility", Compatibility);
                case "getRobots":
                    return Robots.Select(r => new XElement("out", new XElement("arm", r.Arm), new XElement("kinematic", r.Kinematic), new XElement("mountType", r.MountType),
                        new XElement("tuning", r.Tuning), new XElement("lengthAxis3", r.LengthAxis3), new XElement("diameterAxis3", r.DiameterAxis3)));
                case "getRobotJointPos":
                    return Numbers("pos", RobotOf(op).Joints);
                case "setRobotJointPos":
                    RobotOf(op).Joints = Doubles(op, "pos");
                    return null;
                case "getRobotJntCartPos":
                {
                    var robot = RobotOf(op);
                    var frame = Forward(robot, robot.Joints);
                    return new object[] { Numbers("jntPos", robot.Joints), new XElement("cartPos", FrameContent(frame)) };
                }
                case "checkLicense":
                    return new XElement("result", "LICENSE-INVALID");
                case "getExtendedParameters":
                {
                    var types = op.Element("filter")?.Elements("type").Select(t => (string)t).ToList();
                    return Parameters.Where(p => types == null || types.Count == 0 || types.Contains("SYSTEM-PARAMETER"))
                        .Select(p => new XElement("out", new XElement("key", p.Key), new XElement("value", p.Value), new XElement("type", "SYSTEM-PARAMETER")));
                }
                case "getBuildParameters":
                    return new XElement("buildParameters", new XElement("level", "LEVEL-BUILD-ALL"), new XElement("version", ControllerVersion));

                // V1
                case "getApplications":
                    return Applications.Select(a => new XElement("applications", new XElement("name", a.Key), new XElement("path", a.Value)));

                // V2: tasks and debugging
                case "getTasks":
                    return Tasks.Select(t => new XElement("tasks", new XElement("name", t.Name), new XElement("createdBy", t.CreatedBy), new XElement("state", t.State)));
                case "taskSuspend":
                    TaskOf(op).State = "SUSPENDED";
                    return null;
                case "taskResume":
                    TaskOf(op).State = "RUNNING";
                    return null;
                case "taskKill":
                    Tasks.Remove(TaskOf(op));
                    return null;
                case "taskStep":
                {
                    var task = TaskOf(op);
                    if (task.State != "SUSPENDED")
                        throw new ControllerFault(Refusal + "library.CommandFailedException", "task " + task.Name + " is not suspended");
                    var top = task.Frames[0];
                    if (Text(op, "stepType") == "TASKSTEPOUT" && task.Frames.Count > 1)
                        task.Frames.RemoveAt(0);
                    else
                        task.Frames[0] = (top.Project, top.Program, top.Line + 1);
                    return null;
                }
                case "getCallStack":
                    return TaskOf(op).Frames.Select((f, i) => new XElement("callStack", new XElement("index", i), LineElement("programLine", f)));
                case "getStackFrame":
                {
                    var task = TaskOf(op);
                    var index = Int(op, "stackFrameIndex");
                    if (index < 0 || index >= task.Frames.Count)
                        throw new ControllerFault(Refusal + "library.NotFoundException.slib_frame", task.Name + " has no stack frame " + index);
                    var frame = task.Frames[index];
                    return Mime(new XElement("frame", new XAttribute("program", frame.Program), new XAttribute("line", frame.Line),
                        Variables.Select(v => new XElement("local", new XAttribute("name", v.Key), new XAttribute("value", v.Value)))));
                }
                case "getWatches":
                    return Mime(new XElement("watches", op.Elements("watch").Select(w => (string)w.Element("name")).Select(n =>
                        new XElement("watch", new XAttribute("name", n), new XAttribute("value", Variables.TryGetValue(n, out var v) ? v : "?")))));
                case "execVal3":
                {
                    TaskOf(op);
                    var cmd = Text(op, "cmd") ?? "";
                    var found = Variables.TryGetValue(cmd.Trim(), out var value);
                    return new[] { new XElement("retCode", found ? "OK" : "ERROR"), new XElement("strOut", found ? value : "unknown: " + cmd) };
                }
                case "setCurrentInstruction":
                {
                    var task = TaskOf(op);
                    task.Frames[0] = Line(op.Element("line"));
                    return null;
                }
                case "replaceLine":
                    Lines[Line(op.Element("line"))] = Text(op, "newLine");
                    return new[] { new XElement("retCode", "OK"), new XElement("strOut", Text(op, "newLine")) };

                // V2: breakpoints
                case "setBreakpoints":
                    return op.Elements("breakpoints").Select(b => Line(b.Element("programLine"))).Select(line =>
                    {
                        var set = line.Item3 > 0;
                        if (set && !Breakpoints.Contains(line))
                            Breakpoints.Add(line);
                        return new XElement("out", LineElement("programLine", line), new XElement("set", set));
                    }).ToList();
                case "getBreakpoints":
                    return Breakpoints.Select(b => new XElement("breakpoints", LineElement("programLine", b)));
                case "clearBreakpoints":
                    return op.Elements("breakpoints").Select(b => Line(b.Element("programLine"))).Select(line =>
                    {
                        Breakpoints.Remove(line);
                        return new XElement("out", LineElement("programLine", line), new XElement("set", false));
                    }).ToList();
                case "clearAllBreakpoints":
                    Breakpoints.Clear();
                    return null;

                // V2: physical I/Os
                case "readIos":
                    return op.Elements("ios").Select(n => (string)n).Where(Ios.ContainsKey).Select(n => new XElement("state", new XElement("name", n),
                        new XElement("value", Number(Ios[n].Value)), new XElement("locked", Ios[n].Locked), new XElement("description", Ios[n].Description)));
                case "writeIos":
                case "lockIos":
                {
                    var names = op.Elements("ios").Select(n => (string)n).ToList();
                    var values = op.Elements("values").Select(v => v.Value == "" ? (double?)null : (double)v).ToList();
                    return names.Select((n, i) =>
                    {
                        var exists = Ios.TryGetValue(n, out var io);
                        var value = i < values.Count ? values[i] : null;
                        var success = exists && (name == "lockIos" || !io.Locked);
                        if (success)
                        {
                            io.Value = value ?? io.Value;
                            io.Locked |= name == "lockIos";
                        }
                        return new XElement("out", new XElement("name", n), new XElement("value", Number(exists ? io.Value : 0)), new XElement("success", success));
                    }).ToList();
                }
                case "unlockIos":
                    return op.Elements("ios").Select(n => (string)n).Select(n =>
                    {
                        var exists = Ios.TryGetValue(n, out var io);
                        if (exists)
                            io.Locked = false;
                        return new XElement("out", new XElement("name", n), new XElement("success", exists), new XElement("description", exists ? io.Description : null));
                    }).ToList();
                case "lockAllIos":
                case "unlockAllIos":
                {
                    var changed = Ios.Values.Count(io => io.Locked != (name == "lockAllIos"));
                    foreach (var io in Ios.Values)
                        io.Locked = name == "lockAllIos";
                    return new XElement("nbSuccess", changed);
                }
                case "getAllPhysicalIos":
                    return Mime(new XElement("ios", Ios.Select(io => new XElement("io", new XAttribute("name", io.Key), new XAttribute("value", Number(io.Value.Value)),
                        new XAttribute("locked", io.Value.Locked), new XAttribute("description", io.Value.Description ?? "")))));

                // V2: events, projects and applications
                case "subscribeToControllerEvents":
                    Subscription = (Text(op, "serviceUrl"), Int(op, "sendInterval"));
                    return null;
                case "unsubscribeToControllerEvents":
                    Subscription = null;
                    return null;
                case "setProjectAsModified":
                    ModifiedProjects.Add(Text(op, "prjName"));
                    return null;
                case "getProject":
                    if (!Projects.TryGetValue(Text(op, "name") ?? "", out var project))
                        throw new ControllerFault(Refusal + "library.NotFoundException.vi_project", Text(op, "name"));
                    return new XElement("data", Convert.ToBase64String(project));
                case "getRobotDhParameters":
                {
                    var robot = RobotOf(op);
                    return new object[]
                    {
                        new XElement("dhParametersArray", new XElement("a", Number(robot.Link1)), new XElement("alpha", 0), new XElement("d", 0), new XElement("theta", 0)),
                        new XElement("dhParametersArray", new XElement("a", Number(robot.Link2)), new XElement("alpha", 0), new XElement("d", 0), new XElement("theta", 0)),
                        new XElement("lastDParam", 0)
                    };
                }
                case "loadProjectAsync":
                {
                    var path = Text(op, "applicationPath");
                    Applications[System.IO.Path.GetFileNameWithoutExtension(path)] = path;
                    return null;
                }
                case "startApplication":
                {
                    var path = Text(op, "applicationPath");
                    var application = System.IO.Path.GetFileNameWithoutExtension(path);
                    if (!Applications.ContainsKey(application))
                        throw new ControllerFault(Refusal + "library.NotFoundException.vi_project", application);
                    var task = new Task { Name = application + "~", CreatedBy = application };
                    task.Frames.Add((application, "start", 1));
                    Tasks.Add(task);
                    return null;
                }
                case "stopApplication":
                    Tasks.Clear();
                    return null;
                case "stopAndUnloadAll":
                    Tasks.Clear();
                    Applications.Clear();
                    return null;

                // V3: kinematics, motion, scheduling and power
                case "forwardKin":
                {
                    var frame = Forward(RobotOf(op), Doubles(op, "joint"));
                    return new[] { new XElement("position", FrameContent(frame)), new XElement("config", ConfigContent(Doubles(op, "joint"))) };
                }
                case "reverseKin":
                {
                    var robot = RobotOf(op);
                    var joints = Reverse(robot, FrameOf(op.Element("target")), (string)op.Element("config")?.Element("shoulder"), out var result);
                    var range = op.Element("jointRange");
                    if (joints != null && range != null && !InRange(joints, Doubles(range, "min"), Doubles(range, "max")))
                        result = "OUT-OF-JNT-RANGE";
                    return new object[] { Numbers("jointOut", joints ?? Doubles(op, "jointIn")), new XElement("reversingResult", result) };
                }
                case "moveJJ":
                    return Move(RobotOf(op), Doubles(op, "joint"));
                case "moveJC":
                case "moveL":
                    return MoveTo(RobotOf(op), FrameOf(op.Element("frame")));
                case "moveC":
                    return MoveTo(RobotOf(op), FrameOf(op.Element("frameC")));
                case "resetMotion":
                    pendingMotions.Clear();
                    MotionStopped = false;
                    return new XElement("motRet", "SCSV3-MOT-NO-ERR");
                case "stopMotion":
                    MotionStopped = true;
                    return new XElement("motRet", "SCSV3-MOT-NO-ERR");
                case "restartMotion":
                    MotionStopped = false;
                    return new XElement("motRet", "SCSV3-MOT-NO-ERR");
                case "setSchedulingMode":
                    SchedulingMode = Text(op, "schedulingMode");
                    return null;
                case "schedulerRefresh":
                case "schedulerRefreshTime":
                {
                    // In this stub a refresh moves each robot to the final joints of its queued
                    // motions all at once, unless motion is stopped, so motionEmpty turns true
                    // after a single refresh; a real arm needs time to travel, so a real
                    // controller reports positions along the way and the queue empties only once
                    // the move has finished.
                    if (!MotionStopped)
                    {
                        foreach (var motion in pendingMotions)
                            motion.Robot.Joints = motion.Joints;
                        pendingMotions.Clear();
                    }
                    var reply = new List<object>
                    {
                        new XElement("schedulingMode", SchedulingMode),
                        new XElement("motionEmpty", pendingMotions.Count == 0),
                        Robots.Select(r => new XElement("allRobotsPos", Numbers("joint", r.Joints), new XElement("position", FrameContent(Forward(r, r.Joints))), new XElement("config", ConfigContent(r.Joints))))
                    };
                    if (name == "schedulerRefreshTime")
                    {
                        ElapsedTime += (double?)op.Element("x-schedulingTime") ?? 0;
                        reply.Add(new XElement("elapsedTime", Number(ElapsedTime)));
                    }
                    return reply;
                }
                case "setPower":
                {
                    var power = (bool)op.Element("power");
                    if (power != Power && pendingMotions.Count > 0 && !MotionStopped)
                        return new XElement("code", "POWER-CHANGE-WHILE-ROBOT-NOT-STOPPED");
                    Power = power;
                    return new XElement("code", "POWER-NO-ERR");
                }
                default:
                    throw new ControllerFault(Refusal + "library.CommandFailedException", "unknown operation " + name);
            }
        }

        Robot RobotOf(XElement op)
        {
            var index = Int(op, "robot");
            if (index < 0 || index >= Robots.Count)
                throw new ControllerFault(Refusal + "library.CommandFailedException", "robot " + index + " does not exist");
            return Robots[index];
        }

        Task TaskOf(XElement op)
        {
            var task = Tasks.FirstOrDefault(t => t.Name == Text(op, "taskName") && t.CreatedBy == Text(op, "createdBy"));
            return task ?? throw new ControllerFault(Refusal + "library.NotFoundException.slib_taskT3", Text(op, "taskName"));
        }

        object Move(Robot robot, double[] joints)
        {
            if (!Power || MotionStopped)
                return new[] { new XElement("id", -1), new XElement("motRet", "SCSV3-MOT-NOT-READY") };
            pendingMotions.Add((robot, joints));
            return new[] { new XElement("id", ++lastMotion), new XElement("motRet", "SCSV3-MOT-NO-ERR") };
        }

        object MoveTo(Robot robot, double[] frame)
        {
            var joints = Reverse(robot, frame, null, out var result);
            if (joints == null)
                return new[] { new XElement("id", -1), new XElement("motRet", "SCSV3-MOT-ERR-PARAM") };
            return Move(robot, joints);
        }

        static bool InRange(double[] joints, double[] min, double[] max) =>
            joints.Select((j, i) => (i >= min.Length || j >= min[i]) && (i >= max.Length || j <= max[i])).All(ok => ok);

        static double Rad(double degrees) => degrees * Math.PI / 180;
        static double Deg(double radians) => radians * 180 / Math.PI;

        /// <summary>SCARA forward kinematics: x, y, z (mm) and rx, ry, rz (degrees).</summary>
        static double[] Forward(Robot robot, double[] joints)
        {
            double j1 = Rad(joints.ElementAtOrDefault(0)), j2 = Rad(joints.ElementAtOrDefault(1));
            return new[]
            {
                robot.Link1 * Math.Cos(j1) + robot.Link2 * Math.Cos(j1 + j2),
                robot.Link1 * Math.Sin(j1) + robot.Link2 * Math.Sin(j1 + j2),
                joints.ElementAtOrDefault(2), 0, 0,
                joints.ElementAtOrDefault(0) + joints.ElementAtOrDefault(1) + joints.ElementAtOrDefault(3)
            };
        }

        /// <summary>SCARA inverse kinematics; the shoulder configuration LEFTY gives the negative elbow angle.</summary>
        static double[] Reverse(Robot robot, double[] frame, string shoulder, out string result)
        {
            double x = frame[0], y = frame[1];
            var cos2 = (x * x + y * y - robot.Link1 * robot.Link1 - robot.Link2 * robot.Link2) / (2 * robot.Link1 * robot.Link2);
            if (Math.Abs(cos2) > 1)
            {
                result = "OUT-OF-WORKSPACE";
                return null;
            }
            var j2 = Math.Acos(cos2) * (shoulder == "LEFTY" ? -1 : 1);
            var j1 = Math.Atan2(y, x) - Math.Atan2(robot.Link2 * Math.Sin(j2), robot.Link1 + robot.Link2 * Math.Cos(j2));
            result = "REVERSE-OK";
            return new[] { Deg(j1), Deg(j2), frame[2], frame[5] - Deg(j1) - Deg(j2) };
        }

        static readonly string[] FrameFields = { "x", "y", "z", "rx", "ry", "rz" };

        static IEnumerable<XElement> FrameContent(double[] frame) => FrameFields.Select((f, i) => new XElement(f, Number(frame[i])));

        static double[] FrameOf(XElement frame) => FrameFields.Select(f => (double?)frame?.Element(f) ?? 0).ToArray();

        static IEnumerable<XElement> ConfigContent(double[] joints) => new[]
        {
            new XElement("shoulder", joints.ElementAtOrDefault(1) < 0 ? "LEFTY" : "RIGHTY"),
            new XElement("elbow", "PNSAME"),
            new XElement("wrist", "PNSAME")
        };
    }
}
