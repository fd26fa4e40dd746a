/*
 * Checks program files and their text, and the add-on modules of a language. Two tests run code in
 * a new AppDomain built from the current setup information. They pass inputs and results through
 * SetData and GetData, then unload the domain in a finally block. Inside the domain the code
 * records whether Splat's Locator holds a pgx serializer before any work, then saves and reloads a
 * program file or opens an application through a factory that builds no controller. The other
 * tests cover VALProgram formatting, and how functions, prototypes and keywords from modules merge
 * into a VALLanguage and leave it on removal.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using Splat;
using Xunit;
using Zenrolia.IO;
using Zenrolia.Robotics.Controller;
using Zenrolia.Robotics.Language;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;
using Zenrolia.Robotics.Robotics.Language;
using IOPath = System.IO.Path;

namespace Zenrolia.Tests
{
    /// <summary>Program files and their text, and the add-on modules of a language.</summary>
    public partial class LanguageTests
    {
        /// <summary>
        /// Runs in an application domain of its own, whose service locator nothing has filled: no
        /// controller and no application factory was made there.
        /// </summary>
        private static void saveAndLoadProgramFile()
        {
            // Runs inside the other domain through DoCallBack. It is static so the delegate has no
            // target object to carry across the domain boundary.
            AppDomain domain = AppDomain.CurrentDomain;
            var path = (string)domain.GetData("path");
            // The flag is taken before any save or load. The Load call below asks the same locator
            // for the serializer and dereferences the result, so that call needs the serializer to
            // be registered by then.
            domain.SetData("registered", Locator.Current.GetService<IPgxSerializerV0>() != null);

            // NumType.Instance is used because no controller, and so no compatibility type list,
            // exists in this domain.
            var program = new VALProgram("start", "begin\r\nend", Access.PUBLIC, "entry", new[] { new VALParameter("nPos", NumType.Instance, true) });
            // The container is written as program format VERSION0 in UTF-8.
            new VALProgramContainer(path, program).SaveAs(path, new ProgramSaveContext(ProgramFormat.VERSION0, Encoding.UTF8));

            // The known types are passed so that the num type named by the nPos parameter can be
            // matched when the file is read.
            VALProgram back = Locator.Current.GetService<IPgxSerializerV0>().Load(path, new RoboticsType[] { NumType.Instance }).Programs.Single();
            // Name, description and parameter name are joined with | into one string to carry them
            // out of the domain.
            domain.SetData("back", back.Name + "|" + back.Description + "|" + back.Parameters.Single().Name);
        }

        [Fact]
        public void A_program_file_is_saved_and_read_back_in_a_process_that_opened_no_controller()
        {
            Directory.CreateDirectory(m_root);
            // Giving the new domain the current setup information lets it load the same test and
            // product assemblies.
            AppDomain domain = AppDomain.CreateDomain("pgx", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.SetData("path", IOPath.Combine(m_root, "start.pgx"));
                domain.DoCallBack(saveAndLoadProgramFile);

                // In a fresh domain no V0 serializer is registered before the first use.
                Assert.False((bool)domain.GetData("registered"));
                Assert.Equal("start|entry|nPos", domain.GetData("back"));
            }
            finally
            {
                // Unloading in finally releases the domain even when an assertion fails.
                AppDomain.Unload(domain);
            }
        }

        /// <summary>A caller's own factory of format 2 applications, which opens no controller.</summary>
        private sealed class PlainApplicationFactory : VALApplicationFactory
        {
            /// <summary>
            /// Kept for its compatibility type lists, which the overrides below hand to the base
            /// factory and the builder.
            /// </summary>
            private readonly ControllerFile m_files;

            /// <summary>
            /// The base factory takes its path resolver and path formatter from the controller
            /// file.
            /// </summary>
            public PlainApplicationFactory(ControllerFile files) : base(files.pathResolver, files.pathFormatter) => m_files = files;

            public override ReadOnlyCollection<CollectionType> collectionTypes => m_files.compatibility.collectionTypes;

            /// <summary>
            /// Programs saved through this factory are written as format VERSION1 in UTF-8.
            /// </summary>
            public override ProgramSaveContext programSaveContext => new ProgramSaveContext(ProgramFormat.VERSION1, Encoding.UTF8);

            /// <summary>
            /// Every application this factory opens is read as format VERSION2 in UTF-8 against the
            /// controller file's compatibility types.
            /// </summary>
            protected override VALApplication loadApplication(string path)
                => VALApplication.load(path, new ApplicationBuilder(null, this, new ApplicationSaveContext(ApplicationFormat.VERSION2, Encoding.UTF8), m_files.compatibility.types));

            /// <summary>
            /// Creating an application from a template throws here, since these tests only open
            /// applications.
            /// </summary>
            protected override VALApplication createApplication(string path, VALApplication template) => throw new NotSupportedException();
        }

        private static void openApplication()
        {
            AppDomain domain = AppDomain.CurrentDomain;
            var root = (string)domain.GetData("root");
            // The controller file is built inside this domain over the same root/controller
            // partition that writeApplication filled in the outer domain, with the same s8.10.2
            // version.
            var files = new ControllerFile(null, new Partitions(IOPath.Combine(root, "controller")), new ControllerVersion("s8.10.2", new Version(6, 0), IOPath.Combine(root, "version")), null);
            // Records whether a V1 pgx serializer is registered before the application is opened.
            domain.SetData("registered", Locator.Current.GetService<IPgxSerializerV1>() != null);

            VALApplication app = new PlainApplicationFactory(files).getApplication("Disk://cell/cell.vap");
            // Every program in every container is written out as name:code, and the entries are
            // joined with |.
            domain.SetData("programs", string.Join("|", app.containers.SelectMany(c => c.Programs).Select(p => p.Name + ":" + p.Code)));
        }

        [Fact]
        public void An_application_is_opened_in_a_process_that_opened_no_controller()
        {
            // Written through the class controller's program save context, before the other domain
            // opens the file.
            writeApplication("cell", program: new VALProgram("start", "begin\r\nend", Access.PUBLIC, "entry", new VALParameter[0]));
            AppDomain domain = AppDomain.CreateDomain("vap", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.SetData("root", m_root);
                domain.DoCallBack(openApplication);

                Assert.False((bool)domain.GetData("registered"));
                // One program comes back, with its code as written, line break included.
                Assert.Equal("start:begin\r\nend", domain.GetData("programs"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        [Fact]
        public void A_program_gives_its_text_through_its_format_info()
        {
            RoboticsType num = m_controller.compatibility.types.First(t => t.Name == NumType.TypeName);
            // The first parameter is built with 2 and the second with true. The expected text
            // renders them as num& nPos[2] and num nSpeed.
            var program = new VALProgram("move", null, Access.PUBLIC, "goes", new[] { new VALParameter("nPos", num, 2), new VALParameter("nSpeed", num, true) });

            Assert.Equal("move(num& nPos[2], num nSpeed)", program.ToString());
            // Formatting with no format string gives the same text as ToString.
            Assert.Equal(program.ToString(), string.Format("{0}", program));
            // Here n gives the name, d gives the description, and ": " is copied as it stands,
            // which yields "move: goes".
            Assert.Equal("move: goes", string.Format("{0:n: d}", program));
        }

        /// <summary>
        /// Builds a compatibility 2 module with one function grip holding the given prototype, and
        /// one keyword that is the module name upper-cased. Any two modules built here share grip.
        /// </summary>
        private static IVALLanguageAddon module(string name, string prototype)
            => ValLanguageModuleLoader.Create(name, new StringReader("<vera compatibility=\"2\"><functions><function name=\"grip\">" + prototype
                                                                     + "</function></functions><keywords><keyword>" + name.ToUpperInvariant() + "</keyword></keywords></vera>")).load();

        [Fact]
        public void Two_modules_share_a_function_and_removing_either_leaves_the_other_prototypes()
        {
            var language = new VALLanguage(LanguageVersion.V3, m_controller.ApplicationFactory, m_controller.compatibility.types);
            IVALLanguageAddon vision = module("vision", "<prototype/>");
            IVALLanguageAddon gripper = module("gripper", "<prototype return=\"num\"/>");

            // Both modules supply grip, so the language shows a single function that carries two
            // interfaces.
            language.addOns.AddRange(new[] { vision, gripper });
            Assert.Equal(2, language.functions.Single().interfaces.Count);
            // After vision is removed, only gripper's num prototype stays in the language.
            // gripper's own grip still has one interface, so merging did not add to the module's
            // function.
            language.addOns.Remove(vision);

            Assert.Equal("num", language.functions.Single().interfaces.Single().returnType);
            Assert.Single(gripper.functions["grip"].interfaces);
            // After the removal, index 0 holds gripper. Setting it to vision swaps the module, so
            // the only interface left returns void.
            language.addOns[0] = vision;
            Assert.Equal(VoidType.keyword, language.functions.Single().interfaces.Single().returnType);
        }

        [Fact]
        public void The_keywords_of_a_module_are_reserved_names_while_it_is_loaded()
        {
            var language = new VALLanguage(LanguageVersion.V3, m_controller.ApplicationFactory, m_controller.compatibility.types);
            IVALLanguageAddon vision = module("vision", "<prototype/>");
            language.addOns.AddRange(new[] { vision, module("gripper", "<prototype/>") });

            // Module keywords count as reserved names and sit alongside the language's own
            // keywords, such as DEFAULT.
            Assert.True(language.IsReservedName("VISION"));
            Assert.Contains("GRIPPER", language.keywords);
            Assert.Contains("DEFAULT", language.keywords);
            language.addOns.Remove(vision);
            // Once vision is removed, its keyword is no longer reserved.
            Assert.False(language.IsReservedName("VISION"));
        }
    }
}
