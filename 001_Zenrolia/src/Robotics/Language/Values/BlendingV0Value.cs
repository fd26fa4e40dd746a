using System.Windows;


namespace Zenrolia.Robotics.Language.Values
{
	/// <summary>
	/// Converter attached for display and parsing.
	/// </summary>
	[System.ComponentModel.TypeConverter(typeof(BlendingV0ValueConverter))]
	public enum BlendingV0Value
	{
		OFF = 0x00000001, //!< ASB. Off.
		JOINT = 0x00000003, //!< ASB. Joint blending.
	}

}
