using System;
using System.Collections.Generic;
using System.Linq;

namespace Zenrolia.Robotics.Arms
{
    /// <summary>
    /// Defines the geometry of a SCARA robot
    /// </summary>
    public class ScaraGeometry : Geometry
    {
        /// <summary>
        /// Diameter value
        /// </summary>
        public Axis3Diameter Diameter { get; private set; }
        
        /// <summary>
        /// Base length.
        /// </summary>
        public Axis3Length Length { get; private set; }
        
        /// <summary>
        /// Delta vectors defining the geometric position of axis 3 when the robot is "straight up".
        /// </summary>
        public AxisPosition[] DeltaArticulationDimensions { get; private set; }
        
        /// <summary>
        /// Length of the sleeve as required for the wrist when using flange offset. <seealso cref="ArmBase.FlangeOffset"/>
        /// </summary>
        public double SleeveLength { get; set; }

        /// <summary>
        /// Default constructor for ScaraGeometry
        /// </summary>
        /// <param name="mount">Mount type of the arm</param>
        /// <param name="diameter">Diameter of third arm</param>
        /// <param name="length">Length of the base</param>
        /// <param name="rev">Arm revision</param>
        /// <param name="version">Geometry version</param>
        /// <param name="modelBase">Base of the arm</param>
        /// <param name="axes">Axes</param>
        /// <param name="artDirs">Articulation directions - must be the same size as axes</param>
        /// <param name="artDims">Articulation dimensions - must be the same size as axes</param>
        /// <param name="deltaDims">Delta articulation dimensions - must be the same size as axes</param>
        /// <exception cref="ArgumentException">artDirs, artDims and deltaDims <seealso cref="ScaraGeometry.ArticulationDirections"/> <seealso cref="ScaraGeometry.ArticulationDimensions"/> and <seealso cref="ScaraGeometry.DeltaArticulationDimensions"/>
        /// are lists that must be the same size as axes.
        public ScaraGeometry(MountType mount, Axis3Diameter diameter, Axis3Length length, string rev, string version, AxisPosition modelBase,
            List<Axis> axes, List<AxisPosition> artDirs, List<AxisPosition> artDims, List<AxisPosition> deltaDims) :
            base(Kinematic.SCARA, mount, rev, version, modelBase, axes, artDirs, artDims)
        {
            // The base class has already checked the axis count and the other lists, so this is
            // the only remaining length rule.
            if (deltaDims.Count != axes.Count)
            {
                throw new ArgumentException("There must be 1 delta articulation dimension per axis");
            }
            
            // Copied like the base lists; SleeveLength stays 0 until set, since it is not a
            // constructor argument.
            DeltaArticulationDimensions = deltaDims.ToArray();
            Diameter = diameter;
            Length = length;
        }
    }
}
