namespace Zenrolia.Robotics.Arms
{
    /// <summary>
    /// List of available sub-arm 1 length (SCARA) in mm.
    /// </summary>
    public enum Axis3Length
    {
        /// <summary>
        /// None means the length is not set.
        /// </summary>
        None,
        L100,
        L200,
        L400,
        L600
    }
}
