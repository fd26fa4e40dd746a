namespace Zenrolia.Robotics
{
    /// <summary>
    /// Attribute metadata in which arrays hold one entry per declared range, matched by index.
    /// </summary>
    public interface IControllerRangeVersionMetadata
    {
        string[] IncludedMinVersion { get; }

        string[] ExcludedMaxVersion { get; }

        RangeControllerType[] ControllerType { get; }
    }

    /// <summary>
    /// Range of controller versions, where the minimum is included and the maximum is excluded.
    /// </summary>
    public interface IControllerRangeVersionProvider
    {
        string IncludedMinVersion { get; }
        string ExcludedMaxVersion { get; }
        RangeControllerType ControllerType { get; }
    }
}
