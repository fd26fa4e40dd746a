/*
 * Exercises VAL array and hashtable collections, covering their change events, the index or key
 * identifiers they give their values, and their round trip through a data file. It also covers the
 * shared-father flag of geometric arrays, the arm loaders on a scara model and the support
 * information collectors. xUnit makes a new instance for each test, and the constructor gives each
 * instance its own temporary directory, which Dispose deletes with its contents. The scara helpers
 * build two models that share one name and geometry and differ only by mount, and Load feeds text
 * to a loader against them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Xunit;
using Zenrolia.IO;
using Zenrolia.IO.Path;
using Zenrolia.Robotics.Arms;
using Zenrolia.Robotics.Collections;
using Zenrolia.Robotics.Diagnostics;
using Zenrolia.Robotics.Language;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;
using Zenrolia.Robotics.Language.Values;

namespace Zenrolia.Tests
{
    /// <summary>VAL collections, arm files and support information.</summary>
    public partial class CollectionsAndArmsTests : IDisposable
    {
        /// <summary>
        /// A "N"-format GUID has no hyphens or braces, giving each test instance a distinct
        /// directory name.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "zenrolia-coll-" + Guid.NewGuid().ToString("N"));

        public CollectionsAndArmsTests()
        {
            // Created before any test runs, because saves and data files write into it.
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            // Deletes recursively, so the files the tests wrote are removed with the directory.
            Directory.Delete(m_dir, true);
        }

        [Fact]
        public void ArrayCollection_is_edited_with_events_and_keys_that_follow_the_positions()
        {
            // CreateArray on the num type returns an array collection of three num values, named
            // "[0]" to "[2]".
            var array = (ArrayCollection)NumType.Instance.CreateArray(3);
            var actions = new List<NotifyCollectionChangedAction>();
            // Records actions in the order they are raised, so the assertion below checks the
            // order as well as the set.
            array.CollectionChanged += (s, e) => actions.Add(e.Action);
            // Kept so the test can check that inserting at 1 shifts this same value to index 2
            // rather than replacing it.
            Value second = array[1];

            // Count goes 3 to 4; then removeAt(0) takes it to 3 and resize(5) to 5.
            array.insertNewValue(1);
            Assert.Same(second, array[2]);
            array.removeAt(0);
            // The resize raises a reset to a listener: the CollectionView test must not need WPF.
            array.resize(5);

            // Each edit raises one event: insert gives Add, removeAt gives Remove and resize gives
            // Reset.
            Assert.Equal(new[] { NotifyCollectionChangedAction.Add, NotifyCollectionChangedAction.Remove, NotifyCollectionChangedAction.Reset }, actions.ToArray());
            Assert.Equal(5, array.Count);
            Assert.Equal(5, array.dimensions[0]);
            Assert.True(array.modified);
            // Identifiers are renumbered after edits, e.g. the value now at 0 is named "[0]"
            // although it started at index 1.
            for (int i = 0; i < array.Count; i++)
                Assert.Equal("[" + i + "]", array[i].Identifier.Name);
            // Removing the only element of a one-element array is refused with
            // NotSupportedException.
            Assert.Throws<NotSupportedException>(() => ((ArrayCollection)NumType.Instance.CreateArray(1)).removeAt(0));
        }

        [Fact]
        public void ArrayCollection_list_add_appends_and_removed_values_are_no_longer_followed()
        {
            var array = (ArrayCollection)NumType.Instance.CreateArray(3);
            // IList.Add returns the new value's index, which is the old count, 3.
            Assert.Equal(3, ((IList)array).Add(new Num(4)));
            Assert.Equal(4, array.Count);

            Value removed = array[3];
            int itemChanges = 0;
            // Counts item changes from values still held by the array.
            array.itemChanged += (s, e) => itemChanges++;
            array.RemoveRange(new[] { removed });
            ((Num)removed).Value = 7;

            Assert.Equal(0, itemChanges);
            Assert.Equal(3, array.Count);

            // A value given twice is removed once, one not held is ignored, and none is no change.
            array.RemoveRange(new[] { array[0], array[0], new Num(1) });
            array.RemoveRange(new Value[0]);
            Assert.Equal(2, array.Count);
            // The value that was at index 2 is renamed "[1]" after the removal.
            Assert.Equal("[1]", array[1].Identifier.Name);
        }

        [Fact]
        public void HashtableCollection_gives_keyed_access()
        {
            // A hashtable of num values keyed by strings.
            var table = (HashtableCollection)NumType.Instance.CreateHashtable();
            var actions = new List<NotifyCollectionChangedAction>();
            table.CollectionChanged += (s, e) => actions.Add(e.Action);

            Value a = table.addNewValue("a");
            var b = new Num(2);
            table["b"] = b;
            var b2 = new Num(3);
            // Assigning to an existing key replaces the value, raising Replace rather than a
            // second Add, and the new value takes the key.
            table["b"] = b2;

            Assert.Same(a, table["a"]);
            Assert.Equal("b", table.GetKey(b2));
            // Hashtable identifiers are the quoted key in brackets, e.g. key b gives ["b"].
            Assert.Equal("[\"b\"]", b2.Identifier.Name);
            // AddPair refuses a key already present, unlike the indexer, which replaces.
            Assert.Throws<ArgumentException>(() => table.AddPair("a", new Num(1)));
            Assert.True(table.RemoveKey("a"));
            Assert.False(table.ContainsKey("a"));
            // A second removal of the same key returns false and raises no event, so only one
            // Remove appears below.
            Assert.False(table.RemoveKey("a"));
            // addNewValue("a") gives Add, the first table["b"] gives Add, the second gives Replace
            // and RemoveKey gives Remove.
            Assert.Equal(new[] { NotifyCollectionChangedAction.Add, NotifyCollectionChangedAction.Add, NotifyCollectionChangedAction.Replace, NotifyCollectionChangedAction.Remove }, actions.ToArray());
            Assert.Single(table);
        }

        [Fact]
        public void Collections_are_written_to_a_data_file_and_read_back()
        {
            var disk = new RootNode("Disk", m_dir, new LocalFileManager());
            NodePath path = new PathResolver(disk, disk).toNodePath("Disk://data.dtx");
            // A two-dimensional 2 by 3 array; [1, 2] is its last element.
            var array = (ArrayCollection)NumType.Instance.CreateArray(2, 3);
            ((Num)array[1, 2]).Value = 5;
            var table = (HashtableCollection)NumType.Instance.CreateHashtable();
            ((Num)table.addNewValue("k")).Value = 7;
            var types = new TypeCollection(new RoboticsType[] { NumType.Instance });
            // Both globals are written into the same data file under the names "tab" and "h".
            var database = new Database(path, new List<GlobalData> { new GlobalData("tab", Access.PRIVATE, array), new GlobalData("h", Access.PRIVATE, table) });

            // The same type collection is given when saving and reading, so NumType resolves on
            // both sides.
            database.saveAs(new DataSerializationContextV2(Encoding.UTF8, types, null), path);
            var back = new Database(path);
            // A fresh Database on the same path holds no datas until createDatas reads them from
            // the file.
            back.createDatas(new DataDeserializationContextV2(types, null, null, path));

            var arrayBack = (ArrayCollection)back["tab"].collection;
            // The dimensions survive the round trip as well as the stored values.
            Assert.Equal(new[] { 2, 3 }, arrayBack.dimensions.ToArray());
            Assert.Equal(5, ((Num)arrayBack[1, 2]).Value);
            Assert.Equal(7, ((Num)((HashtableCollection)back["h"].collection)["k"]).Value);
        }

        [Fact]
        public void GeometricArrayCollection_reports_when_its_values_stop_sharing_one_father()
        {
            // Only the frame at index 0 is used, as a father for one frame of the other array.
            var fathers = (GeometricArrayCollection)FrameType.Instance.CreateArray(1);
            var frames = (GeometricArrayCollection)FrameType.Instance.CreateArray(2);
            var changes = new List<string>();
            frames.PropertyChanged += (s, e) => changes.Add(e.PropertyName);
            // Before any father is set the two frames share one, so the flag is true.
            Assert.True(frames.IsUniqueFather);

            ((IGeometricCollection)frames).SetFather((Father)fathers[0], new[] { (Child)frames[0] });

            Assert.False(frames.IsUniqueFather);
            // With no shared father, Father reads null.
            Assert.Null(frames.Father);
            Assert.Contains(nameof(GeometricArrayCollection.IsUniqueFather), changes);
        }

        private static IModel[] ScaraModels()
        {
            // Four axes, where the third (index 2) is prismatic and the rest rotoid.
            var axes = Enumerable.Range(0, 4).Select(i => new Axis(i == 2 ? ArtType.Prismatic : ArtType.Rotoid)).ToList();
            var positions = Enumerable.Range(0, 4).Select(i => new AxisPosition()).ToList();
            // The same positions list is passed for all three position arguments.
            var geometry = new ScaraGeometry(MountType.FLOOR, Axis3Diameter.D20, Axis3Length.L200, "A", "1", new AxisPosition(), axes, positions, positions, positions);
            Func<MountType, IModel> model = mount => new ScaraModel(new ScaraModelBuildInfo
            {
                Name = "TS60", Revision = "S1", Tuning = "std", Mounting = mount, Geometry = geometry,
                Diameter = Axis3Diameter.D20, Length = Axis3Length.L200,
            });
            // Both models carry the name "TS60-S1"; the tests show the file's mount entry
            // selecting between them, FLOOR at one and WALL at another.
            return new[] { model(MountType.WALL), model(MountType.FLOOR) };
        }

        private IArm Load(IArmLoader loader, string text)
        {
            // A new stream per call, disposed once the loader has read it.
            using (var stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(text)))
                return loader.load(ScaraModels(), stream);
        }

        [Fact]
        public void ArmLoader_builds_the_arm_of_the_named_model_and_reads_back_what_it_saves()
        {
            var loader = new ArmLoaderVersion0();
            // The file writes the mount in lower case.
            IArm arm = Load(loader, "<arm><String name=\"name\" value=\"TS60-S1\"/><String name=\"mount\" value=\"floor\"/><Bool name=\"cable\" value=\"true\"/></arm>");

            var scara = Assert.IsAssignableFrom<IScaraArm>(arm);
            Assert.Equal(MountType.FLOOR, arm.Mount);
            Assert.True(scara.UserCable);
            Assert.Equal(4, arm.Axes.Count);
            Assert.False(arm.IsCalibrated);
            // Clone gives the arm its own DhOffsets entries rather than sharing those of the
            // original.
            Assert.NotSame(arm.DhOffsets[0], ((IArm)arm.Clone()).DhOffsets[0]);

            scara.UserCable = false;
            string file = Path.Combine(m_dir, "arm.cfx");
            // Saves after UserCable is set to false, so the reload below shows the change was
            // written.
            loader.save(arm, new LocalFileManager(), file);
            // The saved file holds float arrays, which XmlSerializer reads through the parameterless constructor.
            IArm back = Load(loader, File.ReadAllText(file));
            Assert.Equal(MountType.FLOOR, back.Mount);
            Assert.False(((IScaraArm)back).UserCable);
            // No model is named "TX90-S1", so loading fails with InvalidDataException.
            Assert.Throws<InvalidDataException>(() => Load(loader, "<arm><String name=\"name\" value=\"TX90-S1\"/></arm>"));
        }

        [Fact]
        public void ArmLoaderVersion2_updates_the_arm_entries_and_keeps_the_others()
        {
            string file = Path.Combine(m_dir, "arm.cfx");
            // A file already on disk, holding an entry the loader does not know and a cable entry
            // set to true.
            File.WriteAllText(file, "<arm><String name=\"other\" value=\"kept\"/><Bool name=\"cable\" value=\"true\"/></arm>");
            var loader = new ArmLoaderVersion2();
            IArm arm = Load(loader, "<arm><String name=\"name\" value=\"TS60-S1\"/><String name=\"mount\" value=\"wall\"/></arm>");

            // ArmLoaderVersion2 writes into the existing file in place of replacing it.
            loader.save(arm, new LocalFileManager(), file);

            XElement root = XDocument.Load(file).Root;
            // The unknown "other" entry survives the save unchanged.
            Assert.Equal("kept", (string)root.Elements("String").Single(e => (string)e.Attribute("name") == "other").Attribute("value"));
            // The arm was loaded without a cable entry, and the save overwrites the existing true
            // with false.
            Assert.Equal("false", (string)root.Elements("Bool").Single().Attribute("value"));
            Assert.Equal(MountType.WALL, Load(loader, root.ToString()).Mount);
        }

        [Fact]
        public void Support_information_collectors_list_versions_and_loaded_libraries()
        {
            List<SupportInformation> versions = new VersionsSupportInformationCollector().Informations.ToList();
            // The versions collector gives an entry named "Versions" whose value joins the product
            // name and version with "#".
            Assert.Contains(versions, i => i.Name == "Versions" && i.Value == "Zenrolia#1.0" && i.Classification == Classification.Version);

            List<SupportInformation> libraries = new LibrairiesSupportInformationCollector().Informations.ToList();
            Assert.Contains(libraries, i => i.Name == "xunit.core");
            // Library entries come sorted by name, so the list equals its own ordering.
            Assert.Equal(libraries.Select(i => i.Name).OrderBy(n => n), libraries.Select(i => i.Name));
        }
    }
}
