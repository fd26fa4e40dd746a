namespace Zenrolia.Robotics.Arms
{
    /// <summary>
    /// Values are explicit and may be stored, so keep the numbers as they are.
    /// </summary>
    public enum Kinematic
    {
        NONE = 0,
        ANTHROPOMORPH6 = 1,
        ANTHROPOMORPH5 = 2,
        SCARA = 3,
        ANTHROPOMORPHPARALLEL6 = 4,
        GENERIC = 5,
    }
}
