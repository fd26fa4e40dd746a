namespace Zenrolia.Robotics.Arms
{
    /// <summary>
    /// Diameter of the articulation between the first and the second part (SCARA).
    /// </summary>
    public enum Axis3Diameter
    {
        /// <summary>
        /// None is 0 so that a default-initialized field reads as no diameter.
        /// </summary>
        None = 0,
        D20  = 1,
        D25  = 2
    }
}
