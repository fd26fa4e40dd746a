/*
 * Checks that edits to a loaded application persist through SaveAll and a reopen. The edits
 * covered are changed program code, an added program file, a renamed parameter and a renamed
 * library alias. It also checks that adding a library or type that leads back to the application
 * throws NotSupportedException and leaves the collection and the modified flag as they were. Each
 * test builds its files with writeApplication, opens them through the controller's application
 * factory, and reads back through reload.
 */
using System;
using System.Linq;
using Zenrolia.Robotics;
using Zenrolia.Robotics.Language;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;
using Xunit;

namespace Zenrolia.Tests
{
    /// <summary>Saving an application's programs and libraries, and refusing circular references.</summary>
    public partial class LanguageTests
    {
        /// <summary>
        /// Closes the application and opens it again by its logical path, so assertions read what
        /// the files hold rather than the edited objects. It does not save, so each caller runs
        /// SaveAll first.
        /// </summary>
        private VALApplication reload(VALApplication app)
        {
            m_controller.ApplicationFactory.closeApplication(app);
            return m_controller.ApplicationFactory.getApplication(app.path.logicalFullPath);
        }

        [Fact]
        public void SaveAll_writes_a_changed_program_and_an_added_one()
        {
            writeApplication("cell", program: new VALProgram("start", "begin\r\nend", Access.PUBLIC));
            VALApplication app = m_controller.ApplicationFactory.getApplication("Disk://cell/cell.vap");

            // Both Single calls depend on writeApplication having listed exactly one program file,
            // start.pgx, holding one program.
            app.containers.Single().Programs.Single().Code = "begin\r\n  call pick()\r\nend";
            // The new container's path lies in the application folder. SaveAll has to write this
            // file and list it in the application, or the Programs["pick"] lookup after the reload
            // throws.
            app.containers.Add(new VALProgramContainer(usrApp("cell/pick.pgx"), new VALProgram("pick")));
            app.SaveAll();
            app = reload(app);

            // Programs is looked up by program name across every container, so the lookup finds
            // start whichever file holds it.
            Assert.Equal("begin\r\n  call pick()\r\nend", app.containers.Programs["start"].Code);
            Assert.Equal("pick", app.containers.Programs["pick"].Name);
        }

        [Fact]
        public void SaveAll_writes_a_program_whose_parameter_is_renamed()
        {
            RoboticsType num = m_controller.compatibility.types.First(t => t.Name == NumType.TypeName);
            writeApplication("cell", program: new VALProgram("start", null, Access.PUBLIC, parameters: new[] { new VALParameter("nPos", num, true) }));
            VALApplication app = m_controller.ApplicationFactory.getApplication("Disk://cell/cell.vap");

            // Only the parameter name changes, and the code is left alone. The assertion after the
            // reload shows that a parameter rename alone makes SaveAll rewrite the program file.
            app.containers.Programs["start"].Parameters.Single().Name = "nSpeed";
            app.SaveAll();
            app = reload(app);

            Assert.Equal("nSpeed", app.containers.Programs["start"].Parameters.Single().Name);
        }

        [Fact]
        public void SaveAll_writes_a_renamed_library()
        {
            writeApplication("lib");
            // The library alias tools points at lib through a path relative to cell's folder.
            writeApplication("cell", "<Libraries><Library name=\"tools\" filename=\"../lib/lib.vap\"/></Libraries>");
            VALApplication app = m_controller.ApplicationFactory.getApplication("Disk://cell/cell.vap");

            app.libraries.Single().name = "kit";
            // Renaming the alias marks the application modified before anything is saved.
            Assert.True(app.modified);
            app.SaveAll();
            app = reload(app);

            Assert.Equal("kit", app.libraries.Single().name);
        }

        [Fact]
        public void A_refused_circular_library_leaves_the_application_as_it_was()
        {
            writeApplication("cell");
            // lib declares a type taken from cell, so adding lib as a library of cell would close
            // a loop from cell to lib and back to cell.
            writeApplication("lib", "<Types><VALType name=\"cellType\" path=\"../cell/cell.vap\"/></Types>");
            writeApplication("tools");
            VALApplication app = m_controller.ApplicationFactory.getApplication("Disk://cell/cell.vap");
            // Builds a library whose path, such as ../lib/lib.vap for lib, is resolved against the
            // cell application's path.
            VALLibrary library(string name) => new VALLibrary(name, new LibraryNodePath(app.path, "../" + name + "/" + name + ".vap", ApplicationFormat.VERSION2, false), true);

            // The refusal must leave no entry behind and must not set the modified flag, as the
            // next two assertions check.
            Assert.Throws<NotSupportedException>(() => app.libraries.Add(library("lib")));
            Assert.Empty(app.libraries);
            Assert.False(app.modified);

            // tools refers to nothing, so it is accepted, and the application is then marked
            // modified.
            app.libraries.Add(library("tools"));
            Assert.Equal("tools", app.libraries.Single().name);
            Assert.True(app.modified);

            // A library moved within the list still reaches its application.
            writeApplication("kit");
            app.libraries.Add(library("kit"));
            // The list holds tools then kit; Move(0, 1) puts tools at index 1, and the assertion
            // checks that it still reaches its application there.
            app.libraries.Move(0, 1);
            Assert.NotNull(app.libraries[1].application);
        }

        [Fact]
        public void A_refused_circular_type_does_not_stay_and_a_later_check_ends()
        {
            writeApplication("cell");
            writeApplication("lib");
            VALApplicationFactory factory = m_controller.ApplicationFactory;
            VALApplication app = factory.getApplication("Disk://cell/cell.vap");
            VALApplication lib = factory.getApplication("Disk://lib/lib.vap");

            // The path ./cell.vap resolves to the application itself, so this type is refused and
            // not kept in the collection.
            Assert.Throws<NotSupportedException>(() => app.types.Add(new ApplicationStructType("selfType", app, "./cell.vap")));
            Assert.False(app.types.Contains("selfType"));
            Assert.False(app.modified);

            // cell refers to nothing, so lib may take a type from it. The type's application is
            // the very instance already opened as app.
            lib.types.Add(new ApplicationStructType("cellType", lib, "../cell/cell.vap"));
            Assert.Same(app, ((ApplicationStructType)lib.types["cellType"]).application);
        }
    }
}
