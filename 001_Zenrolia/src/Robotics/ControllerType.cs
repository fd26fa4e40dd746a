namespace Zenrolia.Robotics
{
    /// <summary>
    /// Controller generations; RangeControllerType is the flag form of this enum for version
    /// ranges.
    /// </summary>
    public enum ControllerType
    {
        Cs8,
        Cs8C,
        Cs9,
    }
}
