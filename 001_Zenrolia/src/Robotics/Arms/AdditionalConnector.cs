namespace Zenrolia.Robotics.Arms
{
	/// <summary>
	/// Connector fitted to the arm.
	/// </summary>
	public enum AdditionalConnector
	{
		Standard,
        Flange,
        MultiPlugSystem,
        FlangeWithSleeve,
        MultiPlugSystemWithSleeve,
	}
}
