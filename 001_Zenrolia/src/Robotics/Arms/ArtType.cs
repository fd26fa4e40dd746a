namespace Zenrolia.Robotics.Arms
{
	/// <summary>
	/// Joint kind of an articulation.
	/// </summary>
	public enum ArtType
	{
        Rotoid,
        Prismatic,
        Parallelogram,
	}
}
