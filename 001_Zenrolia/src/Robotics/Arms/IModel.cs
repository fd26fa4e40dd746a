namespace Zenrolia.Robotics.Arms
{
	/// <summary>
	/// Arm model catalogue entry.
	/// </summary>
	public interface IModel
	{
		string Name { get; }
		string FamilyName { get; }
		MountType Mounting { get; }
		IGeometry Geometry { get; }
		Kinematic Kinematic { get; }
		ControllerType ControllerType { get; }
		string Revision { get; }
		string Tuning { get; }
		/// <summary>
		/// Model used when none is chosen.
		/// </summary>
		bool IsDefault { get; }
	}
}
