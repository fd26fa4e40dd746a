using System.Xml.Schema;

namespace Zenrolia.Robotics.Arms
{
    /// <summary>
    /// Static geometry; the articulation arrays line up with Axes by index.
    /// </summary>
    public interface IGeometry
    {
        Kinematic Kinematic { get; }
        /** 
		 * Axis of the arm. 
		 */
        Axis[] Axes { get; }
        /** 
		 * Directions of the direct articulation's rotation axis. 
		 */
        AxisPosition[] ArticulationDirections { get; }
        /** 
		 * Dimensions of the direct articulation's rotation axis.
		 */
        AxisPosition[] ArticulationDimensions { get; }
        /** 
		 * Start position of the robot.
		 */
        AxisPosition Base { get; }
    }
}
