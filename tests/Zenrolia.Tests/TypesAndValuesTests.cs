/*
 * Tests the VAL type singletons and their values. The singletons describe fields, constants,
 * operators, base and father types, and they create values and arrays. The tests check value
 * defaults, change notification, father and child links, and how values are read from XML. Reading
 * always goes through a DataDeserializationContextV2 that holds a TypeCollection and the element
 * to read, and types named in the XML are looked up in that collection. One test switches the
 * thread culture and restores it in finally.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using Zenrolia.Robotics;
using Zenrolia.Robotics.Arms;
using Zenrolia.Robotics.Language;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;
using Zenrolia.Robotics.Language.Values;
using Xunit;

namespace Zenrolia.Tests
{
    /// <summary>VAL data types and their values (001, Robotics/Language/Types and Values).</summary>
    public class TypesAndValuesTests
    {
        [Fact]
        public void Num_is_formatted_with_the_invariant_culture()
        {
            // CurrentCulture belongs to the thread and outlives the test, hence the save and
            // restore. Under fr-FR, culture-dependent formatting would give "2,5".
            var previous = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("fr-FR");
            try
            {
                Assert.Equal("2.5", new Num(2.5).ToString());
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = previous;
            }
        }

        [Fact]
        public void Enum_tokens_are_listed_and_parsed_ignoring_case()
        {
            // Constants are listed as lower-case tokens in their declared order.
            Assert.Equal(new[] { "off", "joint" }, BlendingV0Type.Instance.Constants);
            Assert.Contains("righty", ShoulderType.Instance.Constants);
            var converter = TypeDescriptor.GetConverter(typeof(ShoulderValue));
            // Parsing ignores case, so "RIGHTY" is accepted, while a token that is not a constant
            // throws FormatException.
            Assert.Equal(ShoulderValue.RIGHTY, converter.ConvertFromInvariantString("RIGHTY"));
            Assert.Throws<FormatException>(() => converter.ConvertFromInvariantString("upright"));
            // Comparing two constants gives a boolean, whichever comparison it is.
            Assert.All(ShoulderType.Instance.BinaryOperators, op => Assert.Same(BooleanType.Instance, op.ReturnType));
        }

        [Fact]
        public void Anthro_types_describe_points_joints_and_configs()
        {
            // A point's base type and its father type differ: it derives from the point base type
            // but is attached to a frame.
            Assert.Same(PointBaseType.Instance, AnthroPointType.Instance.BaseType);
            Assert.Same(FrameType.Instance, AnthroPointType.Instance.FatherType);
            // Composing two frames with * must give a frame.
            Assert.Contains(FrameType.Instance.BinaryOperators, op => op.Name == "*" && op.ReturnType == FrameType.Instance);
            Assert.Equal(new[] { "shoulder", "elbow", "wrist" }, AnthroConfigType.Instance.Fields.Select(f => f.Name));
            Assert.Contains(Kinematic.ANTHROPOMORPH6, AnthroJointType.Instance.kinematics);
            // The five-axis joint type declares five fields, one per axis.
            Assert.Equal(5, Anthro5JointType.Instance.Fields.Count);

            // A new point's config starts with elbow set to ESAME.
            var point = (AnthroPoint)AnthroPointType.Instance.CreateValue();
            Assert.Equal(ElbowValue.ESAME, point.config.elbow.Value);
        }

        [Fact]
        public void Abstract_base_types_have_no_values()
        {
            Assert.True(PointBaseType.Instance.IsAbstract);
            Assert.False(AnthroPointType.Instance.IsAbstract);
            // Creating a value of an abstract base type throws NotSupportedException.
            Assert.Throws<NotSupportedException>(() => JointBaseType.Instance.CreateValue());
        }

        [Fact]
        public void Joint_is_a_list_of_doubles_that_reports_each_axis_change()
        {
            // The six arguments fill j1 to j6 in order, so j3 is 3.
            var joint = (AnthroJoint)AnthroJointType.Instance.CreateValue(1, 2, 3, 4, 5, 6);
            IList<double> list = joint;
            Assert.Equal(3.0, joint.j3);
            // IndexOf searches by value and is zero-based, so 4 sits at index 3.
            Assert.Equal(3, list.IndexOf(4));
            Assert.False(list.Contains(7));

            var changed = new List<string>();
            joint.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            // The named axis and the list view share the same values, so setting j2 changes
            // list[1] and raises a change named "j2".
            joint.j2 = 20;
            Assert.Equal(20.0, list[1]);
            Assert.Contains("j2", changed);
        }

        [Fact]
        public void Frames_and_points_link_to_fathers_and_reject_cycles()
        {
            // Fathers are named values of the application data, as the program holds them.
            var frames = FrameType.Instance.CreateArray(2);
            // The returned GlobalData is not stored; only its construction over the array is
            // needed before links are made.
            new GlobalData("frames", Access.PUBLIC, frames);
            var points = AnthroPointType.Instance.CreateArray(1);
            new GlobalData("points", Access.PUBLIC, points);
            var world = (Frame)frames.ElementAt(0);
            var frame = (Frame)frames.ElementAt(1);
            var point = (Child)points.ElementAt(0);

            // This builds the chain world, then frame, then point.
            frame.setFather(world);
            point.setFather(frame);
            Assert.Same(world, frame.Father);
            Assert.Contains(point, frame.Children);

            var changes = new List<string>();
            point.PropertyChanged += (s, e) => changes.Add(e.PropertyName);
            // Reattaching point moves it: it leaves the old father's Children and raises a change
            // for Father.
            point.setFather(world);
            Assert.Same(world, point.Father);
            Assert.DoesNotContain(point, frame.Children);
            Assert.Contains(nameof(Child.Father), changes);

            // frame already has world as its father, so making frame world's father would close a
            // cycle. AcceptFather reports false, setFather throws RecursiveRelationException, and
            // world keeps no father.
            Assert.False(world.AcceptFather(frame));
            Assert.Throws<RecursiveRelationException>(() => world.setFather(frame));
            Assert.Null(world.Father);
        }

        [Fact]
        public void Tools_are_built_on_the_fields_their_type_declares()
        {
            var tool = (ToolV0)ToolV0Type.Instance.CreateValue();
            var changes = new List<string>();
            tool.PropertyChanged += (s, e) => changes.Add(e.PropertyName);
            // The change for otime is raised under the name held in ToolType.OpenIoFieldName.
            tool.otime = 0.5;
            tool.trsf = new Trsf(new TrsfValue { z = 10 });
            Assert.Equal(0.5, tool.otime);
            Assert.Equal(10.0, tool.trsf.z);
            Assert.Contains(ToolType.OpenIoFieldName, changes);
        }

        [Fact]
        public void Motion_descriptors_start_at_their_defaults_and_report_changes()
        {
            var mdesc = (MDesc)MDescV1Type.Instance.CreateValue();
            // A new descriptor starts with vel at 100 and leave at 50.
            Assert.Equal(100.0, mdesc.vel);
            Assert.Equal(50.0, mdesc.leave);
            var changes = new List<string>();
            mdesc.PropertyChanged += (s, e) => changes.Add(e.PropertyName);
            mdesc.vel = 20;
            Assert.Contains("vel", changes);
        }

        [Fact]
        public void Trsf_component_edit_gives_a_new_trsf()
        {
            var source = new Trsf(new TrsfValue { x = 1, y = 2, rz = 30 });
            // FromX returns a new Trsf with x replaced and the other components copied, while the
            // source keeps x = 1.
            var moved = source.FromX(5);
            Assert.Equal(5.0, moved.x);
            Assert.Equal(2.0, moved.y);
            Assert.Equal(30.0, moved.rz);
            Assert.Equal(1.0, source.x);
        }

        [Fact]
        public void Linked_analog_ios_are_collected()
        {
            var aios = AioV1Type.Instance.CreateArray(3);
            ((AioV1)aios.ElementAt(1)).PhysicalLink = "aio1";
            var dioList = new List<DioV1>();
            var aioList = new List<AioV1>();
            ValueHelper.ExtractIOs(aios, dioList, aioList);
            Assert.Empty(dioList);
            Assert.Equal("aio1", Assert.Single(aioList).PhysicalLink);
        }

        [Fact]
        public void Struct_field_rename_moves_its_key()
        {
            var type = new StructType("pair");
            var field = new ArrayTypeField("a", NumType.Instance, Access.PUBLIC, new[] { 2 });
            type.fields.Add(field);
            // Adding the field to the struct sets the field's back-reference to it.
            Assert.Same(type, field.structType);
            // Renaming re-keys the field in its struct's collection, so "b" is found and "a" is
            // not.
            field.name = "b";
            Assert.True(type.fields.Contains("b"));
            Assert.False(type.fields.Contains("a"));
            // Dimension [2] gives a field collection of two cells.
            Assert.Equal(2, field.createField().collection.Count);
        }

        [Fact]
        public void Struct_field_saved_under_another_type_is_read_under_its_saved_type()
        {
            var type = new StructType("pair");
            type.fields.Add(new ArrayTypeField("a", NumType.Instance, Access.PUBLIC, new[] { 1 }));
            var types = new TypeCollection(new RoboticsType[] { NumType.Instance, AnthroJointType.Instance, type });
            var element = new XElement("value", new XElement(XmlChunk.XMLNS_SERIALIZE + "field",
                new XAttribute("name", "a"), new XAttribute("type", AnthroJointType.TypeName), new XAttribute("dimension", "1")));

            // The field is declared as num, but the XML names the anthro joint type. Reading uses
            // the saved type, looked up in the collection, so the field ends up holding joints.
            var structure = (VALStructure)type.CreateValue(new DataDeserializationContextV2(types, null, null, element));
            Assert.Same(AnthroJointType.Instance, structure.fields["a"].collection.type);
        }

        [Fact]
        public void A_value_whose_load_failed_is_still_marked_modified_by_a_later_edit()
        {
            var types = new TypeCollection(new RoboticsType[] { NumType.Instance });
            var num = new Num();
            // "abc" is not a number, so reading fails with an exception.
            Assert.ThrowsAny<Exception>(() => num.Deserialize(new DataDeserializationContextV2(types, null, null, new XElement("value", new XAttribute("num", "abc")))));

            // An edit after the failed load must still set IsModified.
            num.Value = 2;
            Assert.True(num.IsModified);
        }

        [Fact]
        public void Array_data_is_read_in_the_layout_the_collections_write()
        {
            // The V2 layout of ArrayCollection.save: a type and a dimension, then one element per
            // key; cells left out keep their default.
            XNamespace rp = DataSerializationContextV2.RPREF;
            // Dimension "2 2" gives four cells. Key "1,0" is row 1, column 0, which is flat index
            // 1*2+0 = 2. Only j1 and j6 are given, so j2 to j5 stay at 0.
            var element = new XElement("data",
                new XAttribute("name", "joints"), new XAttribute("access", "public"),
                new XAttribute("type", AnthroJointType.TypeName), new XAttribute("dimension", "2 2"),
                new XElement(rp + "element", new XAttribute("key", "1,0"), new XAttribute("j1", "10"), new XAttribute("j6", "-0.5")));
            var types = new TypeCollection(new RoboticsType[] { NumType.Instance, AnthroJointType.Instance });
            var data = new GlobalData(new DataDeserializationContextV2(types, null, null, element));

            var joints = data.collection.Cast<AnthroJoint>().ToArray();
            Assert.Equal(4, joints.Length);
            Assert.Equal(new[] { 10.0, 0, 0, 0, 0, -0.5 }, joints[2]);
            Assert.All(new[] { joints[0], joints[1], joints[3] }, j => Assert.All(j, v => Assert.Equal(0.0, v)));
            // Values set by loading are not counted as modifications.
            Assert.False(joints[2].IsModified);
        }

        [Fact]
        public void Type_collection_is_keyed_by_type_name()
        {
            var types = new TypeCollection(new RoboticsType[] { NumType.Instance, AioV0Type.Instance });
            // The collection's indexer takes a type name, and "aio" finds the V0 type.
            Assert.Same(AioV0Type.Instance, types["aio"]);
            // Adding a type under a name that is already present throws ArgumentException.
            Assert.Throws<ArgumentException>(() => types.Add(AioV1Type.Instance));
        }
    }
}
