namespace Zenrolia.Robotics.Arms
{
	/// <summary>
	/// One axis of an arm, described by the kind of its articulation.
	/// </summary>
	public sealed class Axis
	{
		public ArtType Type
		{
			get;
			private set;
		}

		public Axis(ArtType x_type)
		{
			Type = x_type;
		}

		public override string ToString()
		{
			return Type.ToString();
		}
	}
}
