namespace Zenrolia.Robotics.Arms
{
	/// <summary>
	/// Value type, so assigning or reading an element copies the three coordinates.
	/// </summary>
	public struct AxisPosition
	{
		public double X
		{
			get;
			set;
		}

		public double Y
		{
			get;
			set;
		}

		public double Z
		{
			get;
			set;
		}
	}
}
