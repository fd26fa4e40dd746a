namespace Zenrolia.Robotics
{
	using System;

	/// <summary>Indicate to .Net Xaml tool that the specified string is a placed holder for the id of a resource(translated) string.
	/// </summary>
	/// <remarks>The idea is to mark the string that is not for immediate use but rather than will be resolved at a later point,
	/// say in xaml markup. The Xaml Tool scans the assembly and outputs the detected strings in a conviniet form.</remarks>
	/// <example>An English-Language Resource File Created by the Localization Tool can look like this:
	/// <code>	MenuItem_NewProgram_Header = "&amp;New Program..."
	///	ToolTip_NewProgram = "New Program"</code></example>
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class TranslateAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="TranslateAttribute"/> class.
		/// </summary>
		/// <param name="key">The key, a placeholder.</param>
		public TranslateAttribute(string key)
		{
		}
	}
}
