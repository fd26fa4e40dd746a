using System.Collections.Generic;

namespace Zenrolia.Robotics.Diagnostics
{
	/// <summary>
	/// Named source of support information.
	/// </summary>
	public interface ISupportInformationCollector
	{
		string CollectorName { get; }
		IEnumerable<SupportInformation> Informations { get; }
	}
}
