namespace Zenrolia.Robotics.Language.Values
{
	[System.ComponentModel.TypeConverter(typeof(BlendingV1ValueConverter))]
	public enum BlendingV1Value
	{
		/// <summary>
		/// These codes differ from the V0 codes; do not mix the two enums.
		/// </summary>
		OFF = 0x000FF1FF,//!< ASB. Off.
		JOINT = 0x000FF2FF,//!< ASB. Blending joint with priority.
		CARTESIAN = 0x000FF3FF,//!< ASB. Blending cartesian with priority.
	}

}
