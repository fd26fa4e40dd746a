namespace Zenrolia.Robotics.Models
{
	/// <summary>
	/// Returns the XML for one settings block.
	/// </summary>
	public interface ISettingsReader
	{
		/// <summary>
		/// Read the xml settings from an xml node.
		/// </summary>
		/// <param name="settingName">Name of the setting block.</param>
		/// <returns>The xml node</returns>
		System.Object ReadSettingXml ( string settingName );
	}
}
