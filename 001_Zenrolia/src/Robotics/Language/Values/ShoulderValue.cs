using System.ComponentModel.Design.Serialization;
using System.Windows;
using System.Windows.Markup;


namespace Zenrolia.Robotics.Language.Values
{
	[System.ComponentModel.TypeConverter(typeof(ShoulderValueConverter))]
	public enum ShoulderValue
	{
		/// <summary>
		/// The codes are distinct bit masks, converted through ShoulderValueConverter.
		/// </summary>
		SFREE = 0x0000000F,  //!< Shoulder free. No constraints on configuration.
		SSAME = 0x000000FF,  //!< The Shoulder must be the same as the target point.
		/// <summary>
		/// RIGHTY and LEFTY are opposite constraints.
		/// </summary>
		RIGHTY = 0x00000FFF, //!< The configuration must be righty. 
		LEFTY = 0x000FFFFF, //!< The configuration must be lefty.
	}

}
