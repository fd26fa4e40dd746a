/*
 * Exercises logical path resolution, node definitions, node path comparison and formatting,
 * directory copying with overwrite answers, and controller compatibility rules against real files
 * in a temporary folder per test instance. Each test builds its tree with write, which creates
 * missing parent folders. Most tests reach it through diskResolver, which maps a "Disk" node onto
 * the usrApp folder of a Partitions rooted there. AnswerParameter gives a fixed answer to every
 * overwrite question, so the copy tests do not depend on input. Dispose clears read-only
 * attributes before it deletes the whole tree, because some tests leave read-only files behind.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Text;
using System.Threading;
using Zenrolia.IO;
using Zenrolia.IO.Path;
using Zenrolia.Robotics;
using Zenrolia.Robotics.Controller;
using Zenrolia.Robotics.Language.Serialization;
using Splat;
using Xunit;
using IOPath = System.IO.Path;

namespace Zenrolia.Tests
{
    /// <summary>Logical paths, file managers and controller compatibilities (001, IO and Robotics/Controller).</summary>
    public class PathsAndControllersTests : IDisposable
    {
        /// <summary>
        /// A fresh GUID gives each test its own folder, because xUnit builds a new class instance
        /// for every test; the folder appears only once write or the code under test creates
        /// something in it, which is why Dispose checks that it exists.
        /// </summary>
        private readonly string m_root = IOPath.Combine(IOPath.GetTempPath(), "zenrolia-io-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// One local file manager is shared by the nodes, resolvers and copy helpers of a test.
        /// </summary>
        private readonly LocalFileManager m_fm = new LocalFileManager();

        /// <summary>A controller software version name as SrcVersion reads it.</summary>
        private const string VersionName = "s7.3";

        public void Dispose()
        {
            if (Directory.Exists(m_root))
            {
                // A recursive Directory.Delete fails on read-only files, and the copy test leaves
                // one behind, so every file is reset to Normal first.
                foreach (var file in Directory.GetFiles(m_root, "*", SearchOption.AllDirectories))
                    File.SetAttributes(file, FileAttributes.Normal);
                Directory.Delete(m_root, true);
            }
        }

        /// <summary>
        /// Writes text under m_root and creates missing parent folders; an existing file is
        /// replaced, and the full path is returned so callers can change or check the file later.
        /// </summary>
        private string write(string relativePath, string text)
        {
            string path = IOPath.Combine(m_root, relativePath);
            Directory.CreateDirectory(IOPath.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Builds a resolver over a RootNode named "Disk" whose folder is usrApp of the partitions
        /// at m_root; the node is handed back through disk so tests can check that resolved paths
        /// point at it.
        /// </summary>
        private PathResolver diskResolver(out RootNode disk)
        {
            disk = new RootNode("Disk", new Partitions(m_root).usrApp, m_fm);
            return new PathResolver(disk, disk);
        }

        [Fact]
        public void PathResolver_turns_a_logical_path_into_the_file_and_back()
        {
            string file = write("usr/usrapp/app/app.vap", "<app/>");
            PathResolver resolver = diskResolver(out RootNode disk);

            NodePath path = resolver.toNodePath("Disk://app/app.vap");
            Assert.Same(disk, path.node);
            Assert.Equal(file, path.fullPath);
            Assert.True(path.node.fileExist(path.fullPath));
            Assert.Equal("Disk://app", path.logicalDirectoryName);
            // Resolving the physical path gives back the logical form, so the mapping works in
            // both directions.
            Assert.Equal("Disk://app/app.vap", resolver.toNodePath(file).logicalFullPath);

            // An unknown node prefix is refused with NodeNotExist, and the exception carries the
            // node name that failed.
            var error = Assert.Throws<UnresolvedPathException>(() => resolver.toNodePath("Nowhere://app.vap"));
            Assert.Equal(UnresolvedPathException.UnresolvedErrors.NodeNotExist, error.error);
            Assert.Equal("Nowhere", error.nodeName);
        }

        [Fact]
        public void NodeReaderHelper_builds_nested_nodes_and_refuses_cycles()
        {
            PathResolver resolver = diskResolver(out RootNode disk);
            var partitions = new Partitions(m_root);
            // A node with an empty name over the nodes directory; definitions whose sim_path has
            // no node prefix, such as Extra, are placed under it.
            var defaultNode = new RootNode(string.Empty, partitions.GetNodesDirectory(), m_fm);
            // Shared is declared before Libs, which it depends on, so the reader has to resolve
            // definitions whatever their order in the file.
            const string xml = "<nodes><node name='Shared' sim_path='Libs://shared'/><node name='Libs' sim_path='Disk://libs'/>"
                               + "<node name='Extra' sim_path='extra'/></nodes>";

            NodeReaderHelper.updateNodes(resolver.nodes, defaultNode, new MemoryStream(Encoding.UTF8.GetBytes(xml)), true);

            // Shared chains through Libs to Disk: Disk is usrApp, Libs adds libs and Shared adds
            // shared, giving usrApp/libs/shared.
            Assert.Equal(IOPath.Combine(partitions.usrApp, "libs", "shared"), resolver.nodes["Shared"].fullPath);
            Assert.Equal(IOPath.Combine(partitions.GetNodesDirectory(), "extra"), resolver.nodes["Extra"].fullPath);
            // A file under a nested node is appended to that node's fully resolved folder.
            Assert.Equal(IOPath.Combine(partitions.usrApp, "libs", "shared", "a.vap"), resolver.toNodePath("Shared://a.vap").fullPath);

            // A points at B and B points at A, so neither can be resolved.
            const string cycle = "<nodes><node name='A' sim_path='B://x'/><node name='B' sim_path='A://y'/></nodes>";
            // Fresh dictionaries keep the nodes from the first call out of these checks.
            Assert.Throws<NodePathException>(() => NodeReaderHelper.updateNodes(new Dictionary<string, DependantNode>(), defaultNode,
                                                                                new MemoryStream(Encoding.UTF8.GetBytes(cycle)), true));
            // A node without a name attribute is rejected as well.
            Assert.Throws<NodePathException>(() => NodeReaderHelper.updateNodes(new Dictionary<string, DependantNode>(), defaultNode,
                                                                                new MemoryStream(Encoding.UTF8.GetBytes("<nodes><node sim_path='x'/></nodes>")), true));
        }

        [Fact]
        public void Relative_paths_between_node_paths_are_recognised_as_relative()
        {
            PathResolver resolver = diskResolver(out _);
            NodePath application = resolver.toNodePath("Disk://app/app.vap");
            NodePath library = resolver.toNodePath("Disk://app/lib/lib.vap");

            Assert.True(library.getRelativePath(application, out string relative));
            Assert.Equal("./lib/lib.vap", relative);
            Assert.True(NodePathFormatter.isRelative(relative));
            Assert.False(application.getRelativePath(resolver.toNodePath("Disk://other/o.vap"), out _));

            // A root node with an empty name accepts paths that carry no node prefix at all, and
            // relative paths work the same way there.
            var unnamed = new PathResolver(new RootNode(string.Empty, m_root, m_fm));
            Assert.True(unnamed.toNodePath("lib/lib.vap").getRelativePath(unnamed.toNodePath("app.vap"), out relative));
            Assert.Equal("./lib/lib.vap", relative);
        }

        [Fact]
        public void Equal_node_paths_hash_alike_and_read_only_paths_compare_by_path()
        {
            PathResolver resolver = diskResolver(out _);
            // The ".." segment leads back up to app, so a and b name the same file and must
            // compare and hash alike.
            NodePath a = resolver.toNodePath("Disk://app/../app/app.vap");
            NodePath b = resolver.toNodePath("Disk://app/app.vap");

            Assert.True(a == b);
            Assert.Equal(a.GetHashCode(), b.GetHashCode());

            // Read-only wrappers compare by the wrapped path and refuse any change, here to
            // fileName, with NotSupportedException.
            var readOnlyA = new ReadOnlyNodePath(a);
            Assert.True(readOnlyA == new ReadOnlyNodePath(b));
            Assert.True(readOnlyA.isReadOnly);
            Assert.Throws<NotSupportedException>(() => readOnlyA.fileName = "other.vap");
        }

        [Fact]
        public void Logical_path_text_is_split_at_the_node_prefix()
        {
            // For the logical formatter the node prefix with its "://" is the root, and both
            // getDirectoryName and getParent drop the last segment.
            IPathFormatter logical = NodePath.logicalFormatter;
            Assert.Equal("Disk://", logical.getPathRoot("Disk://a/b.vap"));
            Assert.Equal("Disk://a", logical.getDirectoryName("Disk://a/b.vap"));
            Assert.Equal("Disk://a", logical.getParent("Disk://a/b.vap"));
            Assert.Equal(".vap", logical.getExtension("Disk://a/b.vap"));
            // A dot in a folder name is not an extension.
            Assert.Equal(string.Empty, logical.getExtension("Disk://my.apps/app"));
            Assert.True(NodePathFormatter.isNested("Libs://shared", out string father, out string relative));
            Assert.Equal("Libs", father);
            Assert.Equal("shared", relative);

            var unix = new UnixPathFormatter();
            // For Unix paths the root is the first segment of a relative path, and the same
            // segment with its leading slash for an absolute one.
            Assert.Equal("file", unix.getFileName("/file"));
            Assert.Equal("usr", unix.getPathRoot("usr/bin"));
            Assert.Equal("/usr", unix.getPathRoot("/usr/bin"));
        }

        /// <summary>
        /// Copy parameters that fix the overwrite mode and answer every overwrite question with the
        /// same response.
        /// </summary>
        private sealed class AnswerParameter : CopyFileParameter
        {
            private readonly AskForFileResponse m_answer;

            public AnswerParameter(OverwriteMode overwrite, AskForFileResponse answer)
            {
                this.overwrite = overwrite;
                m_answer = answer;
            }

            /// <summary>
            /// The file manager and the path are ignored, so every question gets m_answer.
            /// </summary>
            protected override AskForFileResponse askForFileHandler(IFileManager fm, string fileFullPath)
            {
                return m_answer;
            }
        }

        [Fact]
        public void CopyDir_copies_a_tree_on_the_local_disk_with_the_overwrite_policy()
        {
            write("src/a/b.txt", "b");
            write("src/c.txt", "new");
            string kept = write("dst/c.txt", "old");
            // The existing target is read-only, and the checks below show that only the YES policy
            // replaces it.
            File.SetAttributes(kept, FileAttributes.ReadOnly);
            string src = IOPath.Combine(m_root, "src");
            string dst = IOPath.Combine(m_root, "dst");

            // With NO, the missing a/b.txt is copied, the existing c.txt is kept, and the copy
            // still reports success.
            Assert.True(FileManagerHelper.CopyDir(m_fm, src, m_fm, dst, new AnswerParameter(OverwriteMode.NO, AskForFileResponse.YES)));
            Assert.Equal("b", File.ReadAllText(IOPath.Combine(dst, "a", "b.txt")));
            Assert.Equal("old", File.ReadAllText(kept));

            // A cancel on the question stops the copy and reports failure.
            Assert.False(FileManagerHelper.CopyDir(m_fm, src, m_fm, dst, new AnswerParameter(OverwriteMode.ASK, AskForFileResponse.CANCEL)));
            // The cancelled copy leaves the kept file untouched.
            Assert.Equal("old", File.ReadAllText(kept));

            // YES overwrites a read-only file without asking.
            Assert.True(FileManagerHelper.CopyDir(m_fm, src, m_fm, dst, new AnswerParameter(OverwriteMode.YES, AskForFileResponse.NO)));
            Assert.Equal("new", File.ReadAllText(kept));
        }

        [Fact]
        public void ControllerCompatibilityFactory_picks_the_rules_of_a_compatibility_version()
        {
            // The known compatibility versions in ascending order; 4.2 is the last 4.x entry,
            // which the 4.3 check below relies on.
            Assert.Equal(new[] { "0.0", "1.0", "1.1", "2.0", "3.0", "3.1", "4.0", "4.1", "4.2", "5.0", "5.1", "6.0", "7.0", "8.0", "9.0", "10.0", "11.0" },
                         ControllerCompatibilityFactory.GetCompatibilities().Select(c => c.version.ToString()));

            IControllerCompatibility v6 = ControllerCompatibilityFactory.Create(new Version(6, 0));
            Assert.Equal(new Version(6, 0), v6.version);
            // The application format changes between the listed versions: 4.1 still uses VERSION1,
            // while 6.0 uses VERSION2.
            Assert.Equal(ApplicationFormat.VERSION2, v6.applicationFormat);
            Assert.Equal(ApplicationFormat.VERSION1, ControllerCompatibilityFactory.Create(new Version(4, 1)).applicationFormat);
            // The string overload accepts "4", which gives UTF-8, and "1", which gives ISO-8859-1,
            // but it returns null for "4.1".
            Assert.Equal(Encoding.UTF8, ControllerCompatibilityFactory.Create("4").encoding);
            Assert.Equal("iso-8859-1", ControllerCompatibilityFactory.Create("1").encoding.WebName);
            // A version above every listed one is accepted and keeps its own number, while 4.3,
            // which falls between listed versions, is out of range.
            Assert.Equal(new Version(12, 0), ControllerCompatibilityFactory.Create(new Version(12, 0)).version);
            Assert.Null(ControllerCompatibilityFactory.Create("4.1"));
            Assert.Throws<ArgumentOutOfRangeException>(() => ControllerCompatibilityFactory.Create(new Version(4, 3)));
        }

        [Fact]
        public void DetectControllerVersion_reads_the_versions_file_then_the_language_file()
        {
            IControllerCompatibility v1 = ControllerCompatibilityFactory.Create(new Version(1, 0));
            var partitions = new Partitions(m_root);
            // With neither versions.cfx nor val3.cfx present, the detected version is the empty
            // string and no exception is thrown.
            Assert.Equal(string.Empty, v1.DetectControllerVersion(m_fm, m_root));

            // versions.cfx lies in sysTemplates, and its name element is used whenever it is
            // present.
            string versions = write(IOPath.Combine(partitions.sysTemplates, "versions.cfx"), "<versions><name>s7.3</name></versions>");
            Assert.Equal("s7.3", v1.DetectControllerVersion(m_fm, m_root));

            // Without a name, the version comes from the plug-in list of the language file.
            File.WriteAllText(versions, "<versions/>");
            // val3.cfx lies at the root; from "val3:s7.4~io:1.2" the expected result is the text
            // between "val3:" and "~".
            write("val3.cfx", "<val3><pluginDependencies>val3:s7.4~io:1.2</pluginDependencies></val3>");
            Assert.Equal("s7.4", v1.DetectControllerVersion(m_fm, m_root));

            // An empty plug-in list is a malformed file: no version, and no exception.
            write("val3.cfx", "<val3><pluginDependencies/></val3>");
            Assert.Equal(string.Empty, v1.DetectControllerVersion(m_fm, m_root));
        }

        [Fact]
        public void createControllerTemplate_copies_the_version_tree_and_reports_a_cancel()
        {
            // Each f.cfx holds the name of its own folder, so reading it in the controller tree
            // shows which source folder landed where.
            foreach (var folder in new[] { "sys/configs", "sys/templates", "usr/configs", "usr/templates" })
                write(IOPath.Combine("version", folder, "f.cfx"), folder);
            // A version tree with the 5.0 rules; the controller tree is a separate folder that
            // does not exist yet.
            var version = new ControllerVersion(VersionName, new Version(5, 0), IOPath.Combine(m_root, "version"));
            var controller = new Partitions(IOPath.Combine(m_root, "controller"));

            Assert.True(version.compatibility.createControllerTemplate(version, controller, new AnswerParameter(OverwriteMode.ASK, AskForFileResponse.YES)));
            // The usr/configs file lands in usrConfigs, and usrApp is created even though the
            // source tree has no such folder.
            Assert.Equal("usr/configs", File.ReadAllText(IOPath.Combine(controller.usrConfigs, "f.cfx")));
            Assert.True(Directory.Exists(controller.usrApp));

            // Answering CANCEL to the first overwrite question makes the whole template fail.
            Assert.False(version.compatibility.createControllerTemplate(version, controller, new AnswerParameter(OverwriteMode.ASK, AskForFileResponse.CANCEL)));
        }

        [Fact]
        public void A_controller_made_from_a_version_knows_its_version_its_nodes_and_its_add_ons()
        {
            // The version tree holds only usr folders and two add-on files, while the controller
            // already has its own add-on, old.xml, before the template is made.
            foreach (var folder in new[] { "usr/configs", "usr/templates" })
                write(IOPath.Combine("version", folder, "f.cfx"), folder);
            write("version/usr/addons/vision.xml", "<module><function name='locate' return='num'/></module>");
            write("version/usr/addons/conveyor.xml", "<module><function name='track'/></module>");
            write("controller/usr/addons/old.xml", "<module><function name='legacy'/></module>");
            var version = new ControllerVersion(VersionName, new Version(6, 0), IOPath.Combine(m_root, "version"));
            var partitions = new Partitions(IOPath.Combine(m_root, "controller"));

            // YES overwrites without asking, so the fixed answer cannot cancel this template.
            Assert.True(version.compatibility.createControllerTemplate(version, partitions, new AnswerParameter(OverwriteMode.YES, AskForFileResponse.YES)));
            // Detection on the new controller tree finds the name of the version it was made from.
            Assert.Equal(VersionName, version.compatibility.DetectControllerVersion(m_fm, partitions.root));

            // This is written after the template, so the controller reads a Shared node built on
            // its Disk node when it is constructed.
            write("controller/usr/configs/nodes.cfx", "<nodes><node name='Shared' sim_path='Disk://shared'/></nodes>");
            var controller = new ControllerFile(null, partitions, version, null);
            // The name is taken from the last folder of the partitions root.
            Assert.Equal("controller", controller.Name);
            Assert.Equal(IOPath.Combine(partitions.usrApp, "shared", "a.vap"), controller.pathResolver.toNodePath("Shared://a.vap").fullPath);
            // Besides Disk, the controller provides a Template node over usrTemplates.
            Assert.Equal(IOPath.Combine(partitions.usrTemplates, "t.vap"), controller.pathResolver.toNodePath("Template://t.vap").fullPath);

            // Only the controller's own add-on is in its language; the template did not copy the
            // version's add-ons.
            Assert.Equal(new[] { "legacy" }, controller.Language.functions.Select(f => f.name));

            // Enabling add-ons changes the controller's files, and its language follows.
            IAddonService addons = Locator.Current.GetService<IAddonService>();
            // The add-ons of the version tree are expected in the order conveyor, then vision.
            Assert.Equal(new[] { "conveyor", "vision" }, addons.GetAddons(version.partitions.usr));
            // Selecting only vision replaces the controller's add-ons: old.xml goes away, and the
            // language now holds locate instead of legacy.
            addons.UpdateAddonFiles(controller, new[] { "vision" });
            Assert.Equal(new[] { "vision" }, addons.GetAddons(partitions.usr));
            Assert.Equal(new[] { "locate" }, controller.Language.functions.Select(f => f.name));
        }

        [Fact]
        public void A_copy_job_copies_only_once_subscribed()
        {
            // Neither a.cfx nor the version tree exists when the job is built.
            var controller = new ControllerFile(null, new Partitions(IOPath.Combine(m_root, "controller")), new ControllerVersion(VersionName, new Version(6, 0), IOPath.Combine(m_root, "version")), null);
            string destination = IOPath.Combine(m_root, "b.cfx");
            // ExecuteAsync only describes the copy; the source is written after the sleep and
            // before Wait, so the copy succeeds only if it runs at subscription.
            IObservable<Unit> copy = new CopyFileJob(IOPath.Combine(m_root, "a.cfx"), destination).ExecuteAsync(controller, controller);
            Thread.Sleep(100);
            write("a.cfx", "x");
            // Wait subscribes, blocks until the copy completes and rethrows any error.
            copy.Wait();
            Assert.Equal("x", File.ReadAllText(destination));
        }

        [Fact]
        public void Compatibility_paths_are_placed_in_the_partitions()
        {
            var partitions = new Partitions(m_root);
            IControllerCompatibility v0 = ControllerCompatibilityFactory.Create(new Version(0, 0));
            // The 0.0 rules keep options.cfx in sysConfigs, while the 2.0 rules keep arm.cfx in
            // usrConfigs.
            Assert.Equal(IOPath.Combine(partitions.sysConfigs, "options.cfx"), v0.getPathOptions(partitions));
            Assert.Equal(IOPath.Combine(partitions.usrConfigs, "arm.cfx"), ControllerCompatibilityFactory.Create("2").getPathArm(partitions));
            Assert.Equal("Disk", v0.nameOfDiskNode);
            // A recorder folder is refused under the 0.0 rules, and under the 4.0 rules it sits in
            // usr/recorder.
            Assert.Throws<NotSupportedException>(() => v0.getRecorderDirectory(partitions));
            Assert.Equal(IOPath.Combine(partitions.usr, "recorder"), ControllerCompatibilityFactory.Create("4").getRecorderDirectory(partitions));
        }
    }
}
