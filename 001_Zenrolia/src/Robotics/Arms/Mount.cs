namespace Zenrolia.Robotics.Arms
{
	public static class Mount
	{
		/// <summary>
		/// Matching is exact and case-sensitive; "floor", null or any other text gives
		/// MountType.NONE rather than an exception.
		/// </summary>
		public static MountType fromInvariantString(string x_value)
		{
			MountType result;
			if (!(x_value == "FLOOR"))
			{
				if (!(x_value == "CEILING"))
				{
					if (!(x_value == "WALL"))
					{
						result = MountType.NONE;
					}
					else
					{
						result = MountType.WALL;
					}
				}
				else
				{
					result = MountType.CEILING;
				}
			}
			else
			{
				result = MountType.FLOOR;
			}

			return result;
		}
	}
}
