using System.IO;
using System.Collections.Generic;

namespace Zenrolia.Robotics.Settings 
{
	/// <summary>
	/// Reads targets from text.
	/// </summary>
	public interface ITargetsLoader
	{
		ICollection<Target> Load(TextReader textReader);
		string TargetFileName { get; }
	}
}
