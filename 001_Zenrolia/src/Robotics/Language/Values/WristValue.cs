namespace Zenrolia.Robotics.Language.Values
{
	[System.ComponentModel.TypeConverter(typeof(WristValueConverter))]
	public enum WristValue
	{
		/// <summary>
		/// The codes are distinct and converted through WristValueConverter.
		/// </summary>
		WFREE = 0x00000001, //!< Wrist free. No constraints on configuration.
		WSAME = 0x0000000F, //!< The Wrist must be the same as the target point.
		/// <summary>
		/// J5 is joint 5.
		/// </summary>
		WPOSITIVE = 0x000000FF,//!< J5 configuration must be positive.
		WNEGATIVE = 0x00000FFF,//!< J5 configuration must be negative.
	}

}
