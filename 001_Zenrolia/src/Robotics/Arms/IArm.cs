using System;
using System.Collections.ObjectModel;


namespace Zenrolia.Robotics.Arms
{
	/// <summary>
	/// Robot arm description; Clone is taken from ICloneable.
	/// </summary>
	public interface IArm : ICloneable
    {
        string Name { get; }
        Lifetime Lifetime { get; }
        Kinematic Kinematic { get; }
        ControllerType ControllerType { get; }
        string FamilyName { get; }
        string Revision { get; }
        string Tuning { get; }
        IGeometry Geometry { get; }
		MountType Mount { get; }
        ReadOnlyCollection<Axis> Axes { get; }
        bool IsCalibrated { get; }
        ReadOnlyCollection<DhParameters> DhOffsets { get; }
        /// <summary>
        /// This is the only settable member, so it may change after the arm is loaded.
        /// </summary>
        double FlangeOffset { get; set; }
    }
}
