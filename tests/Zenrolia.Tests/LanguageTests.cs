/*
 * Holds the shared setup of LanguageTests together with tests of applications, variables,
 * libraries and language definitions. xUnit builds a new instance for each test, so each test gets
 * its own temporary root and a ControllerFile of version s8.10.2 whose partitions lie under that
 * root, and Dispose deletes the root. writeApplication writes a format 2 .vap, an optional
 * start.pgx and a .dat file straight to disk. Tests then open them through the controller's
 * ApplicationFactory, change them, save, close and reopen to see what was kept.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Zenrolia.IO;
using Zenrolia.Logger;
using Zenrolia.Robotics;
using Zenrolia.Robotics.Collections;
using Zenrolia.Robotics.Controller;
using Zenrolia.Robotics.Language;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;
using Zenrolia.Robotics.Language.Values;
using Zenrolia.Robotics.Robotics.Language;
using Xunit;
using IOPath = System.IO.Path;

namespace Zenrolia.Tests
{
    /// <summary>VAL3 applications, their variables and libraries, and the language (001, Robotics/Language).</summary>
    public partial class LanguageTests : IDisposable
    {
        /// <summary>Namespace of an application file of format 2.</summary>
        private const string Format2 = "urn:stubli-robotics-com:val3:application:16v4";

        /// <summary>
        /// The GUID in N format adds 32 hex digits, so every instance gets its own folder under the
        /// temp path.
        /// </summary>
        private readonly string m_root = IOPath.Combine(IOPath.GetTempPath(), "zenrolia-lang-" + Guid.NewGuid().ToString("N"));

        private readonly ControllerFile m_controller;

        /// <summary>
        /// Kept so usrApp can reach the user application partition.
        /// </summary>
        private readonly Partitions m_partitions;

        public LanguageTests()
        {
            // The version folder lies under the root too, so the compiler path that the syntax
            // check copies into is deleted with the rest.
            var version = new ControllerVersion("s8.10.2", new Version(6, 0), IOPath.Combine(m_root, "version"));
            m_partitions = new Partitions(IOPath.Combine(m_root, "controller"));
            m_controller = new ControllerFile(null, m_partitions, version, null);
        }

        public void Dispose()
        {
            // Some tests write no files, so the root may not exist; the delete is recursive.
            if (Directory.Exists(m_root))
                Directory.Delete(m_root, true);
        }

        /// <summary>
        /// Relative paths are written with '/', which Combine leaves as they are under the user
        /// application partition.
        /// </summary>
        private string usrApp(string relativePath) => IOPath.Combine(m_partitions.usrApp, relativePath);

        /// <summary>
        /// Writes a format 2 application with a data file holding a public num array of 3 (and a
        /// private num table when asked), and with the given program, if any, in start.pgx.
        /// </summary>
        private void writeApplication(string name, string libraries = "", VALProgram program = null, bool withTable = false)
        {
            Directory.CreateDirectory(usrApp(name));
            // libraries is placed raw after Variables, so callers can pass Libraries or Types
            // elements, or both.
            File.WriteAllText(usrApp(name + "/" + name + ".vap"),
                "<Application xmlns=\"" + Format2 + "\"><Properties version=\"s8.10.2\" stack_size=\"5000\" millimeter_unit=\"true\"/>"
                + "<Programs>" + (program == null ? "" : "<Program fileName=\"start.pgx\"/>") + "</Programs>"
                + "<Variables><VarFile fileName=\"" + name + ".dat\"/></Variables>" + libraries + "</Application>");
            // The program is saved with the factory's own save context so that the factory can
            // read it back in the format it expects.
            if (program != null)
                new VALProgramContainer(usrApp(name + "/start.pgx"), program).SaveAs(usrApp(name + "/start.pgx"), m_controller.ApplicationFactory.programSaveContext);

            var data = new Database(m_controller.pathResolver.toNodePath("Disk://" + name + "/" + name + ".dat"));
            RoboticsType num = m_controller.compatibility.types.First(t => t.Name == NumType.TypeName);
            // Every application written here has a public num array counter of 3, all zero.
            data.createArrayData("counter", num, Access.PUBLIC, 3);
            if (withTable)
                data.Add(new GlobalData("names", Access.PRIVATE, num.CreateHashtable()));
            // Written through the V2 data context to match the format 2 application file.
            data.saveAs(new DataSerializationContextV2(Encoding.UTF8, new TypeCollection(m_controller.compatibility.types), null), data.path);
        }

        [Fact]
        public void An_application_created_from_a_template_is_written_beside_it_and_loads_back()
        {
            RoboticsType num = m_controller.compatibility.types.First(t => t.Name == NumType.TypeName);
            // The template carries a program with a by-reference array parameter, a plain
            // parameter and a local array, plus the names table, so all of these can be checked in
            // the copy.
            writeApplication("tpl", program: new VALProgram("start", "begin\r\n  call move(nPos)\r\nend", Access.PUBLIC, "entry",
                                                             new[] { new VALParameter("nPos", num, 2), new VALParameter("nSpeed", num, true) },
                                                             new[] { new VALLocalVariable("i", num, 3, 2) }), withTable: true);
            VALApplicationFactory factory = m_controller.ApplicationFactory;

            // Creates cell.vap from the template and writes its files under cell.
            VALApplication app = factory.createApplication("Disk://cell/cell.vap", "Disk://tpl/tpl.vap");

            Assert.True(File.Exists(usrApp("cell/cell.vap")));
            Assert.True(File.Exists(usrApp("cell/cell.dat")));
            Assert.Equal(ProgramState.LOADED, app.state);
            Assert.Equal("s8.10.2", app.properties.version.ToString());
            // Sorted because the test does not rely on the order of variables.
            Assert.Equal(new[] { "counter", "names" }, app.database.Select(d => d.name).OrderBy(n => n));
            Assert.IsType<HashtableCollection>(app.database["names"].collection);
            GlobalData counter = app.database["counter"];
            Assert.Equal(Access.PUBLIC, counter.access);
            Assert.Equal(3, counter.collection.Count);
            // A newly created application starts unmodified.
            Assert.False(app.modified);
            VALProgram start = Assert.Single(Assert.Single(app.containers).Programs);
            // The program file is placed beside the new cell.vap, not left beside the template.
            Assert.Equal(usrApp("cell/start.pgx"), start.Container.FullPath);
            Assert.Equal(new[] { "start", "begin\r\n  call move(nPos)\r\nend", "entry" }, new[] { start.Name, start.Code, start.Description });
            Assert.Equal(new[] { "num& nPos[2]", "num nSpeed" }, start.Parameters.Select(p => p.ToString()));
            // The local built with 3 and 2 prints as "i, [3, 2], num".
            Assert.Equal("i, [3, 2], num", start.Locals.Single().ToString());
        }

        [Fact]
        public void An_application_created_from_a_template_takes_its_relative_libraries_once()
        {
            // The template and its library kit lie side by side and each uses the other.
            writeApplication("tpl", "<Libraries><Library name=\"kit\" filename=\"./kit.vap\"/></Libraries>");
            // kit.vap is tpl.vap with its library pointed back at ./tpl.vap and its data file
            // changed to kit.dat, so tpl and kit each use the other.
            File.WriteAllText(usrApp("tpl/kit.vap"), File.ReadAllText(usrApp("tpl/tpl.vap")).Replace("./kit.vap", "./tpl.vap").Replace("tpl.dat", "kit.dat"));
            File.Copy(usrApp("tpl/tpl.dat"), usrApp("tpl/kit.dat"));
            VALApplicationFactory factory = m_controller.ApplicationFactory;
            VALApplication template = factory.getApplication("Disk://tpl/tpl.vap");
            // A type whose application cannot be had is not taken along.
            template.types.Add(new ApplicationStructType("goneType", template, "./gone/gone.vap"));

            // Despite the loop between tpl and kit, the new application gets kit.vap copied beside
            // it and keeps a single library at the same relative path.
            VALApplication app = factory.createApplication("Disk://new/cell.vap", "Disk://tpl/tpl.vap");

            Assert.True(File.Exists(usrApp("new/kit.vap")));
            Assert.Equal("./kit.vap", app.libraries.Single().path.path);
        }

        [Fact]
        public void A_format_0_application_keeps_its_properties_and_libraries_through_a_save()
        {
            // The same s7.3 controller setup as the format 0 data test, in its own partition.
            var controller = new ControllerFile(null, new Partitions(IOPath.Combine(m_root, "old")), new ControllerVersion("s7.3", new Version(0, 0), IOPath.Combine(m_root, "oldversion")), null);
            string file = IOPath.Combine(controller.partitions.usrApp, "cell", "cell.vap");
            Directory.CreateDirectory(IOPath.GetDirectoryName(file));
            // The library is declared with readOnly false so that the change to true made below
            // can be seen after the reload.
            File.WriteAllText(file, "<Application xmlns=\"urn:zenrolia:val3:application:v1\"><Properties version=\"s7.3\" stack_size=\"5000\" millimeter_unit=\"true\"/>"
                                    + "<Programs/><Libraries><Library name=\"tools\" filename=\"../lib/lib.vap\" readOnly=\"false\"/></Libraries></Application>");
            VALApplication app = controller.ApplicationFactory.getApplication("Disk://cell/cell.vap");

            // Changing both the stack size and the read-only flag checks that properties and
            // library attributes are both written in format 0.
            app.properties.stackSize = 6000;
            app.libraries.Single().readOnly = true;
            app.SaveAll();
            controller.ApplicationFactory.closeApplication(app);
            app = controller.ApplicationFactory.getApplication("Disk://cell/cell.vap");

            Assert.Equal(6000, app.properties.stackSize);
            VALLibrary library = Assert.Single(app.libraries);
            // The library path keeps its relative form through the save.
            Assert.Equal("../lib/lib.vap", library.path.path);
            Assert.True(library.readOnly);
        }

        [Fact]
        public void A_renamed_variable_is_saved_and_read_back_under_its_new_name()
        {
            writeApplication("cell");
            VALApplicationFactory factory = m_controller.ApplicationFactory;
            VALApplication app = factory.getApplication("Disk://cell/cell.vap");

            // After the rename, the database is indexed by the new name only.
            app.database["counter"].name = "total";
            ((Num)app.database["total"].collection.ElementAt(1)).Value = 2.5;
            // The database is marked modified until SaveAll runs, and clean afterwards.
            Assert.True(app.database.modified);
            app.SaveAll();
            Assert.False(app.database.modified);
            factory.closeApplication(app);

            VALApplication again = factory.getApplication("Disk://cell/cell.vap");
            // A different instance shows that the application was read again after the close.
            Assert.NotSame(app, again);
            Assert.Equal(new[] { "total" }, again.database.Select(d => d.name));
            // Only element 1 was set, so the values read back are 0, 2.5 and 0.
            Assert.Equal(new[] { 0, 2.5, 0 }, again.database["total"].collection.Cast<Num>().Select(n => n.Value));
        }

        [Fact]
        public void A_variable_is_replaced_under_its_own_name()
        {
            writeApplication("cell");
            VALApplication app = m_controller.ApplicationFactory.getApplication("Disk://cell/cell.vap");
            RoboticsType num = app.types[NumType.TypeName];

            // Assigning by name replaces the entry. The new private one-element array takes over
            // the name and links back to this database.
            app.database["counter"] = new GlobalData("counter", Access.PRIVATE, num.CreateArray(1));

            Assert.Equal(Access.PRIVATE, app.database["counter"].access);
            Assert.Same(app.database, app.database["counter"].database);
        }

        [Fact]
        public void A_variable_cannot_be_renamed_after_a_type()
        {
            writeApplication("cell");
            VALApplication app = m_controller.ApplicationFactory.getApplication("Disk://cell/cell.vap");

            // The type name num counts as taken, so the rename throws, and the variable keeps its
            // old name.
            Assert.Throws<VariableNameAlreadyExistsException>(() => app.database["counter"].name = NumType.TypeName);
            Assert.Equal("counter", app.database.Single().name);
        }

        [Fact]
        public void An_application_sees_the_public_variables_of_its_libraries()
        {
            writeApplication("lib");
            writeApplication("cell", "<Libraries><Library name=\"tools\" filename=\"../lib/lib.vap\"/></Libraries>");
            VALApplication app = m_controller.ApplicationFactory.getApplication("Disk://cell/cell.vap");

            VALLibrary library = Assert.Single(app.libraries);
            // This library entry has no readOnly attribute and still loads as read-only.
            Assert.True(library.readOnly);
            Assert.True(library.tryGetApplication(out VALApplication libApp));
            Assert.Equal("Disk://lib/lib.vap", libApp.path.logicalFullPath);
            // TryGetData wraps the library's variable in an ExternData whose original is lib's own
            // GlobalData instance.
            Assert.True(library.TryGetData("counter", out ExternData data));
            Assert.Same(libApp.database["counter"], data.original);
            Assert.False(library.ContainsData("missing"));
        }

        [Fact]
        public void A_variable_of_an_application_type_keeps_its_fields_through_a_save()
        {
            writeApplication("lib");
            // gripperType comes from lib, which holds only counter, so each structure has one
            // field, counter, an array of 3.
            writeApplication("cell", "<Types><VALType name=\"gripperType\" path=\"../lib/lib.vap\"/></Types>");
            VALApplicationFactory factory = m_controller.ApplicationFactory;
            VALApplication app = factory.getApplication("Disk://cell/cell.vap");

            GlobalData gripperData = app.database.createArrayData("gripper", app.types["gripperType"], Access.PRIVATE, 2);
            ((Num)gripperData.collection.Cast<VALStructure>().First().fields.Single().collection.ElementAt(1)).Value = 4;
            app.SaveAll();
            factory.closeApplication(app);
            app = factory.getApplication("Disk://cell/cell.vap");

            Collection gripper = app.database["gripper"].collection;
            Assert.Equal(2, gripper.Count);
            Field counter = gripper.Cast<VALStructure>().First().fields.Single();
            Assert.Equal("counter", counter.name);
            Assert.IsType<ArrayCollection>(counter.collection);
            Assert.Equal(new[] { 0, 4.0, 0 }, counter.collection.Cast<Num>().Select(n => n.Value));
        }

        [Fact]
        public void An_application_cannot_use_itself_as_a_library()
        {
            writeApplication("cell");
            VALApplication app = m_controller.ApplicationFactory.getApplication("Disk://cell/cell.vap");
            // ./cell.vap, resolved against the application's own folder, is the application
            // itself.
            var self = new VALLibrary("self", new LibraryNodePath(app.path, "./cell.vap", ApplicationFormat.VERSION2, false), true);

            Assert.Throws<NotSupportedException>(() => app.libraries.Add(self));
        }

        [Fact]
        public void A_file_that_breaks_the_application_schema_is_not_loaded()
        {
            writeApplication("cell");
            // The file keeps the format 2 namespace but lacks the Properties and Variables
            // elements that writeApplication writes.
            File.WriteAllText(usrApp("cell/cell.vap"), "<Application xmlns=\"" + Format2 + "\"><Programs/></Application>");

            Assert.Throws<RoboticsException>(() => m_controller.ApplicationFactory.getApplication("Disk://cell/cell.vap"));
        }

        [Fact]
        public void A_local_variable_announces_a_change_of_its_kind()
        {
            var local = new VALLocalVariable("x", m_controller.compatibility.types.First(t => t.Name == NumType.TypeName), 3);
            var changed = new List<string>();
            local.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            // Changing a local from an array of 3 to a hashtable raises Info first and then Kind.
            local.Kind = LocalVariableKind.HASHTABLE;

            Assert.Equal(new[] { "Info", "Kind" }, changed);
        }

        [Fact]
        public void A_language_module_adds_functions_with_their_prototypes()
        {
            // One function, grip, marked as a library function, with two prototypes. The first
            // returns num and takes a string and a num array by reference; the second takes
            // nothing.
            const string module = "<vera compatibility=\"2\"><functions><function name=\"grip\" library=\"true\">"
                                  + "<prototype return=\"num\"><parameter type=\"string\"/><parameter type=\"num\" kind=\"array\" reference=\"true\"/></prototype>"
                                  + "<prototype/></function></functions><keywords><keyword>GRIP</keyword></keywords></vera>";

            IVALLanguageAddon addon = ValLanguageModuleLoader.Create("vision", new StringReader(module)).load();

            VALFunction grip = addon.functions["grip"];
            Assert.Equal(2, grip.interfaces.Count);
            Assert.Equal("num", grip.interfaces[0].returnType);
            Assert.Equal(VALPrototypeParameterKind.ARRAY, grip.interfaces[0].parameters[1].kind);
            Assert.True(grip.interfaces[0].parameters[1].byReference);
            Assert.Empty(grip.interfaces[1].parameters);
            Assert.Equal(new[] { "GRIP" }, addon.keywords);
            // Compatibility 3 is refused as soon as the loader is created, before load runs.
            Assert.Throws<NotSupportedException>(() => ValLanguageModuleLoader.Create("old", new StringReader("<vera compatibility=\"3\"/>")));

            var language = new VALLanguage(LanguageVersion.V3, m_controller.ApplicationFactory, m_controller.compatibility.types);
            language.addOns.Add(addon);
            // The language prints the library function with a lib: prefix and the array reference
            // parameter as num[1]&.
            Assert.Equal("num lib:grip (string, num[1]&)", language.functions.Single().interfaces[0].ToString());
            language.addOns.Remove(addon);
            // Removing the only add-on removes its functions from the language.
            Assert.Empty(language.functions);
        }

        [Fact]
        public void The_language_of_a_controller_reserves_words_by_version()
        {
            // The controller gives the language definition for its version, s8.10.2.
            IVALLanguageDefinition language = m_controller.Language;

            Assert.Contains("DEFAULT", language.keywords);
            Assert.True(language.IsReservedName("ABS"));
            // LanguageVersion.NONE is rejected with ArgumentException.
            Assert.Throws<ArgumentException>(() => new VALLanguage(LanguageVersion.NONE, m_controller.ApplicationFactory, m_controller.compatibility.types));
        }
    }
}
