using System;
using System.Globalization;

namespace Zenrolia.Robotics.Diagnostics
{
	/// <summary>
	/// One named piece of support information, such as a version or a file, with the date it
	/// refers to.
	/// </summary>
	public class SupportInformation
	{
		public SupportInformation(Classification classification, string name, string value)
		{
			Classification = classification;
			Name = name;
			Value = value;
			// Collectors that know a better date, such as a file's write time, set it afterwards.
			Date = DateTime.Now;
		}

		public Classification Classification { get; private set; }

		public string Name { get; private set; }

		public string Value { get; private set; }

		public DateTime Date { get; set; }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "{0} {1}: {2} ({3:u})", Classification, Name, Value, Date);
		}
	}
}
