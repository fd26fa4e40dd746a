namespace Zenrolia.Robotics.Arms
{
    /// <summary>
    /// SCARA arm.
    /// </summary>
    public interface IScaraArm : IArm, System.ICloneable
    {
        /// <summary>
        /// Sub-arm 1 length. See <seealso cref="Axis3Length"/>
        /// </summary>
        Axis3Length Length { get; }

        /// <summary>
        /// the diameter of the sleeve(axis 3). See <seealso cref="Axis3Diameter"/>
        /// </summary>
        Axis3Diameter Diameter { get; }

        /// <summary>
        /// Only settable option of a SCARA arm.
        /// </summary>
        bool UserCable { get; set; }
    }
}
