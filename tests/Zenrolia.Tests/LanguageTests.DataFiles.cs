/*
 * Checks that values in an application's data file survive a save and reopen. The cases are a trsf
 * array's six components, frames whose father lies in a library or in a field of a struct
 * variable, and the data of a format 0 application under an older controller version. The reopen
 * helper saves, closes and reopens through a given controller's factory, so assertions see what
 * was written. type looks up a type by name among the controller's compatibility types.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Zenrolia.IO;
using Zenrolia.Robotics.Controller;
using Zenrolia.Robotics.Language;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;
using Zenrolia.Robotics.Language.Values;
using Xunit;
using IOPath = System.IO.Path;

namespace Zenrolia.Tests
{
    /// <summary>Data files written by an application and read back (001, Robotics/Language).</summary>
    public partial class LanguageTests
    {
        /// <summary>
        /// First throws InvalidOperationException when no type has the given name.
        /// </summary>
        private RoboticsType type(string name) => m_controller.compatibility.types.First(t => t.Name == name);

        /// <summary>Saves the application, closes it and opens it again.</summary>
        private VALApplication reopen(VALApplication app, ControllerFile controller = null)
        {
            // The format 0 test passes its own controller, so the application is saved, closed and
            // reopened through the factory that opened it; otherwise the class's controller is
            // used.
            VALApplicationFactory factory = (controller ?? m_controller).ApplicationFactory;
            string path = app.path.logicalFullPath;
            app.SaveAll();
            factory.closeApplication(app);
            return factory.getApplication(path);
        }

        [Fact]
        public void A_trsf_array_keeps_its_values_through_a_save()
        {
            writeApplication("cell");
            VALApplication app = m_controller.ApplicationFactory.getApplication("Disk://cell/cell.vap");
            // Creates an array of 2 trsf and edits only element 1. Element 0 keeps its zeros, so
            // the expected twelve values are six zeros followed by 1 to 6.
            var trsf = (Trsf)app.database.createArrayData("t", type(TrsfType.TypeName), Access.PRIVATE, 2).collection.ElementAt(1);
            trsf.Affect(new Trsf(new TrsfValue { x = 1, y = 2, z = 3, rx = 4, ry = 5, rz = 6 }));

            app = reopen(app);

            Assert.Equal(new double[] { 0, 0, 0, 0, 0, 0, 1, 2, 3, 4, 5, 6 },
                         app.database["t"].collection.Cast<Trsf>().SelectMany(t => new[] { t.x, t.y, t.z, t.rx, t.ry, t.rz }));
        }

        [Fact]
        public void A_father_in_a_library_or_in_a_struct_field_is_linked_again_after_a_save()
        {
            writeApplication("lib");
            VALApplication lib = m_controller.ApplicationFactory.getApplication("Disk://lib/lib.vap");
            // The library gets its own public frame array fr of 2 and is saved and closed before
            // cell is written. cell then loads lib from disk through its library entry.
            lib.database.createArrayData("fr", type(FrameType.TypeName), Access.PUBLIC, 2);
            lib.SaveAll();
            m_controller.ApplicationFactory.closeApplication(lib);
            // cell uses lib both as the library tools and as the source of gripperType. Going by
            // fieldFrame, that type's fields follow lib's variables, which now include fr.
            writeApplication("cell", "<Libraries><Library name=\"tools\" filename=\"../lib/lib.vap\"/></Libraries><Types><VALType name=\"gripperType\" path=\"../lib/lib.vap\"/></Types>");
            VALApplication app = m_controller.ApplicationFactory.getApplication("Disk://cell/cell.vap");
            app.database.createArrayData("st", app.types["gripperType"], Access.PRIVATE, 2);
            app.database.createArrayData("f", type(FrameType.TypeName), Access.PRIVATE, 2);
            // tryGetApplication hands out the library's open application, so f[0] gets lib's own
            // fr[1] object as its father.
            Assert.True(app.libraries.Single().tryGetApplication(out lib));
            ((Child)app.database["f"].collection.ElementAt(0)).setFather((Father)lib.database["fr"].collection.ElementAt(1));
            ((Child)app.database["f"].collection.ElementAt(1)).setFather((Father)fieldFrame(app));

            app = reopen(app);

            // lib is fetched again from the reopened application's library so the comparison uses
            // the instance that application now holds.
            Assert.True(app.libraries.Single().tryGetApplication(out lib));
            Child[] children = app.database["f"].collection.Cast<Child>().ToArray();
            // A father held in a library comes back wrapped as an IExternValue whose originalValue
            // is the library's fr[1]. A father inside the application's own struct field comes
            // back as that frame itself.
            Assert.Same(lib.database["fr"].collection.ElementAt(1), Assert.IsAssignableFrom<IExternValue>(children[0].Father).originalValue);
            Assert.Same(fieldFrame(app), children[1].Father);
        }

        /// <summary>The frame fr[1] of the structure st[1].</summary>
        private static Value fieldFrame(VALApplication app) =>
            app.database["st"].collection.Cast<VALStructure>().ElementAt(1).fields["fr"].collection.ElementAt(1);

        [Fact]
        public void A_format_0_application_keeps_its_data_through_a_save()
        {
            // A second controller under m_root/old has version s7.3 and Version(0, 0), so its
            // partitions and files stay apart from the class's controller.
            var controller = new ControllerFile(null, new Partitions(IOPath.Combine(m_root, "old")), new ControllerVersion("s7.3", new Version(0, 0), IOPath.Combine(m_root, "oldversion")), null);
            string file = IOPath.Combine(controller.partitions.usrApp, "cell", "cell.vap");
            Directory.CreateDirectory(IOPath.GetDirectoryName(file));
            // An application file in the older namespace that lists cell.dat as its only data file
            // and has no programs or libraries.
            File.WriteAllText(file, "<Application xmlns=\"urn:zenrolia:val3:application:v1\"><Properties version=\"s7.3\" stack_size=\"5000\" millimeter_unit=\"true\"/>"
                                    + "<Programs/><Variables><VarFile fileName=\"cell.dat\"/></Variables><Libraries/></Application>");
            var data = new Database(controller.pathResolver.toNodePath("Disk://cell/cell.dat"));
            data.createArrayData("counter", controller.compatibility.types.First(t => t.Name == NumType.TypeName), Access.PUBLIC, 3);
            // The data file is written through DataSerializationContextV0, where writeApplication
            // uses the V2 context for format 2.
            data.saveAs(new DataSerializationContextV0(Encoding.UTF8, new TypeCollection(controller.compatibility.types), null), data.path);
            VALApplication app = controller.ApplicationFactory.getApplication("Disk://cell/cell.vap");

            ((Num)app.database["counter"].collection.ElementAt(2)).Value = 7;
            app = reopen(app, controller);

            Assert.Equal(new[] { "counter" }, app.database.Select(d => d.name));
            Assert.Equal(new[] { 0, 0, 7.0 }, app.database["counter"].collection.Cast<Num>().Select(n => n.Value));
        }
    }
}
