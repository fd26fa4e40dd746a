namespace Zenrolia.Robotics.Arms
{
    /// <summary>
    /// Arm mounting.
	/// The documentation defines 4 types of mounting :
	/// - Floor.
	/// - Ceiling.
	/// - Wall.
	/// - Bracket.
	/// Only the three first are implemented, as we don't have yet arm configurations that allow Bracket assembly.
    /// </summary>
    public enum MountType
    {
        /// <summary>
        /// NONE stands for an unset mounting.
        /// </summary>
        NONE,
        FLOOR,
        CEILING,
        WALL,
    }
}
