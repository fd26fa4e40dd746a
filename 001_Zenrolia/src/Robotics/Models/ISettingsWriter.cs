namespace Zenrolia.Robotics.Models
{
	/// <summary>
	/// Stores content under the node named settingsName.
	/// </summary>
	public interface ISettingsWriter
	{
		/// <summary>
		/// Write the xml settings into an xml node
		/// </summary>
		/// <param name="settingsName">Name of the node.</param>
		/// <param name="content">The content.</param>
		void WriteSettingXml ( string settingsName, System.Object content );
	}
}
