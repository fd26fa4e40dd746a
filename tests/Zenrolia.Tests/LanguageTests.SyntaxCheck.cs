/*
 * Copies the compiler assembly to the path the controller version gives for its compiler. It then
 * runs LocalSyntaxChecker over two applications built to produce findings. The test checks that
 * the listener gets checking and then checked, and that each finding reaches it as its own
 * LogMessage subtype with the program, parameter, local, line, library alias or global data it
 * concerns. The listener keeps its calls in order and adds messages under a lock on the list.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Zenrolia.Logger;
using Zenrolia.Robotics;
using Zenrolia.Robotics.Language;
using Zenrolia.Robotics.Language.Types;
using Xunit;
using IOPath = System.IO.Path;

namespace Zenrolia.Tests
{
    /// <summary>The syntax check of applications by the controller version's compiler (stubs/Val3Compiler).</summary>
    public partial class LanguageTests
    {
        /// <summary>
        /// Records the start and end notices in order and gathers every message, whatever the
        /// controller name.
        /// </summary>
        private sealed class Listener : ISyntaxCheckerListener
        {
            public readonly List<string> calls = new List<string>();
            public readonly List<LogMessage> messages = new List<LogMessage>();

            public void OnSyntaxChecking() => calls.Add("checking");

            public void OnMessage(LogMessage message, string controllerName)
            {
                lock (messages)
                    messages.Add(message);
            }

            public void OnSyntaxChecked() => calls.Add("checked");
        }

        /// <summary>
        /// Matches the exact type rather than assignability, so a subtype is not counted under its
        /// base. Assert.Single fails on zero matches or on more than one.
        /// </summary>
        private static T single<T>(Listener listener) where T : LogMessage => Assert.IsType<T>(Assert.Single(listener.messages, m => m.GetType() == typeof(T)));

        [Fact]
        public async Task The_compiler_findings_reach_the_syntax_check_listener_by_kind()
        {
            // The stand-in compiler is placed where the code looks for the version's compiler.
            string compiler = m_controller.Version.compatibility.getVALCompilerProcessInfo(m_controller).getProcessInfo().FileName;
            // File.Copy needs the target directory to exist.
            Directory.CreateDirectory(IOPath.GetDirectoryName(compiler));
            // The assembly holding Stubs.Val3Compiler.Program is copied to the compiler path, so
            // the checker runs it.
            File.Copy(typeof(Stubs.Val3Compiler.Program).Assembly.Location, compiler);
            RoboticsType num = m_controller.compatibility.types.First(t => t.Name == NumType.TypeName);
            // lib gets the private num hashtable names, which the last assertions expect as a
            // warning, and a program that writes counter[0].
            writeApplication("lib", program: new VALProgram("start", "begin\r\n  counter[0] = 1\r\nend", Access.PUBLIC), withTable: true);
            // cell points its library tools at a missing gone.vap. Its program counter repeats n
            // as two parameters and a local, and the assertions expect one finding for each of
            // these.
            writeApplication("cell", "<Libraries><Library name=\"tools\" filename=\"../gone/gone.vap\"/></Libraries>",
                             new VALProgram("counter", "begin\r\n  for i = 0 to 2\r\nend", Access.PUBLIC, null,
                                            new[] { new VALParameter("n", num, true), new VALParameter("n", num, true) }, new[] { new VALLocalVariable("n", num, 1) }));
            // Both applications load before broken.pgx is listed, so the file is only in what is
            // on disk.
            VALApplication[] applications = { m_controller.ApplicationFactory.getApplication("Disk://lib/lib.vap"), m_controller.ApplicationFactory.getApplication("Disk://cell/cell.vap") };
            // A program file added on disk after the load that is not well-formed.
            File.WriteAllText(usrApp("cell/cell.vap"), File.ReadAllText(usrApp("cell/cell.vap")).Replace("<Programs>", "<Programs><Program fileName=\"broken.pgx\"/>"));
            File.WriteAllText(usrApp("cell/broken.pgx"), "<Programs>\n<Program name=\"stop\">\n</Programs>");
            var listener = new Listener();

            await new LocalSyntaxChecker(m_controller, new LocalSyntaxCheckerOptions(), listener).CheckSyntaxAsync(applications, CancellationToken.None);

            Assert.Equal(new[] { "checking", "checked" }, listener.calls);
            // A plain message announces each compiled file, as here for lib's start.pgx.
            Assert.Contains(listener.messages, m => m.GetType() == typeof(LogMessage) && m.message == "Compiling " + usrApp("lib/start.pgx"));
            var file = single<LogCompileFileError>(listener);
            Assert.Equal(new object[] { SeverityType.ERROR, usrApp("cell/broken.pgx"), 3 }, new object[] { file.severity, file.filePath, file.lineNumber });
            Assert.Equal("counter", single<LogCompileProgramError>(listener).ProgramName);
            var parameter = single<LogCompileParameterError>(listener);
            Assert.Equal(new[] { "counter", "n" }, new[] { parameter.ProgramName, parameter.ParameterName });
            var local = single<LogCompileLocalError>(listener);
            Assert.Equal(new[] { "counter", "n" }, new[] { local.ProgramName, local.LocalName });
            var code = single<LogCompileCodeError>(listener);
            Assert.Equal("counter", code.ProgramName);
            // lineNumber counts from 1 within cell's start.pgx, so the line at index lineNumber -
            // 1 is the one that ends the code.
            Assert.Equal("end</Code>", File.ReadAllLines(usrApp("cell/start.pgx"))[code.lineNumber - 1].Trim());
            Assert.Equal("tools", single<LogCompileLibraryError>(listener).Alias);
            var global = single<LogCompileGlobalDataError>(listener);
            // The names hashtable in lib is reported as a warning with type num and data name
            // names.
            Assert.Equal(new object[] { SeverityType.WARNING, "num", "names" }, new object[] { global.severity, global.TypeName, global.DataName });
            // The compiler's exit code tells of the errors.
            Assert.Single(listener.messages, m => m.GetType() == typeof(LogMessage) && m.severity == SeverityType.ERROR);
        }
    }
}
