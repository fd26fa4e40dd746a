/*
 * Round-trips the arm of an anthropomorph model through ArmLoaderVersion0 and checks that the
 * joint count written to the file matches the model's axes. The helper first builds the arm from a
 * minimal in-memory file that names only the model. It then saves the arm into the per-test
 * directory, counts the entries of the first float array in the saved XML and loads that file
 * back. A five-axis geometry gives five joints, and a model built without geometry falls back to
 * six axes and the six-axis kinematic.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using Zenrolia.IO;
using Zenrolia.Robotics.Arms;

namespace Zenrolia.Tests
{
    /// <summary>Arm files of jointed arms.</summary>
    public partial class CollectionsAndArmsTests
    {
        /// <summary>
        /// Geometry with a chosen kinematic and number of axes, mounted on the floor, every axis
        /// rotoid and every position default, so only the axis count varies between tests.
        /// </summary>
        private sealed class JointedGeometry : Geometry
        {
            /// <summary>
            /// The three lists each hold exactly axes entries, e.g. axes = 5 gives five axes and
            /// five positions in each position list.
            /// </summary>
            public JointedGeometry(Kinematic kinematic, int axes)
                : base(kinematic, MountType.FLOOR, "A", "1", new AxisPosition(),
                       Enumerable.Range(0, axes).Select(i => new Axis(ArtType.Rotoid)).ToList(),
                       Enumerable.Range(0, axes).Select(i => new AxisPosition()).ToList(),
                       Enumerable.Range(0, axes).Select(i => new AxisPosition()).ToList())
            {
            }
        }

        /// <summary>
        /// Saves the arm of the model named in the file, reads the saved file back, and gives the
        /// arm read back with the joint count of the saved file.
        /// </summary>
        private IArm saveAndLoad(IModel model, out int savedJoints)
        {
            var loader = new ArmLoaderVersion0();
            IArm arm;
            // The name entry is the model's Name and Revision joined by "-", e.g. "TX5-S1", which
            // is how the loader finds the model among those passed in.
            using (var stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes("<arm><String name=\"name\" value=\"" + model.Name + "-" + model.Revision + "\"/></arm>")))
                arm = loader.load(new[] { model }, stream);
            // m_dir is created by the class constructor for each test instance, so the saved file
            // never meets one from another test.
            string file = Path.Combine(m_dir, "arm.cfx");
            loader.save(arm, new LocalFileManager(), file);
            // Counts the children of the first FloatArray element; the saved file must hold at
            // least one, or First throws.
            savedJoints = XDocument.Load(file).Root.Elements("FloatArray").First().Elements().Count();
            // The reload uses the same single model, so the arm read back reflects only what the
            // saved file holds.
            using (Stream stream = File.OpenRead(file))
                return loader.load(new[] { model }, stream);
        }

        [Fact]
        public void The_arm_of_a_five_axis_model_has_five_axes_and_offsets_in_its_file()
        {
            var model = new AnthropomorphModel(new AnthropomorphModelBuildInfo
            {
                Name = "TX5", Revision = "S1", Tuning = "std", Mounting = MountType.FLOOR, Geometry = new JointedGeometry(Kinematic.ANTHROPOMORPH5, 5),
            });

            // savedJoints comes from the XML on disk, while back comes from the loader, so both
            // the file and the parsed arm are checked.
            IArm back = saveAndLoad(model, out int savedJoints);

            Assert.Equal(5, savedJoints);
            Assert.Equal(5, back.Axes.Count);
            Assert.Equal(5, back.DhOffsets.Count);
        }

        [Fact]
        public void The_arm_of_a_model_without_geometry_has_six_axes()
        {
            // No Geometry is given here, unlike the five-axis test.
            var model = new AnthropomorphModel(new AnthropomorphModelBuildInfo { Name = "TX90", Revision = "S1", Tuning = "std", Mounting = MountType.FLOOR });

            IArm back = saveAndLoad(model, out int savedJoints);

            Assert.Equal(6, savedJoints);
            Assert.Equal(Kinematic.ANTHROPOMORPH6, back.Kinematic);
            Assert.Equal(6, back.DhOffsets.Count);
        }
    }
}
