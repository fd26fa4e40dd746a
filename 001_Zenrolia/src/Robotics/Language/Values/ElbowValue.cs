namespace Zenrolia.Robotics.Language.Values
{
	[System.ComponentModel.TypeConverter(typeof(ElbowValueConverter))]
	public enum ElbowValue
	{
		/// <summary>
		/// These codes are distinct from one another and are converted through ElbowValueConverter.
		/// </summary>
		EFREE = 0x000FF1FF,//!< Elbow free. No constraints on configuration.
		/// <summary>
		/// J3 is joint 3.
		/// </summary>
		ENEGATIVE = 0x000FF2FF,//!< Juste arm configuration respected. The Elbow must be down (J3 < 0). 
		EPOSITIVE = 0x000FF3FF,//!< Juste arm configuration respected. The Elbow must be up (J3 > 0).
		ESAME = 0x000FF4FF,//!< The Elbow must be the same as the target point.
	}

}
