using Zenrolia.IO;
using Zenrolia.Robotics.IO;
using Zenrolia.Robotics;
using Zenrolia.Robotics.Language;
using Zenrolia.Robotics.Diagnostics;

namespace Zenrolia.IO
{
	/// <summary>
	/// Gives the controller partitions and the version partitions as two separate roots.
	/// </summary>
	public interface IPartitionsProvider
	{
		Partitions controller { get; }
		Partitions version { get; }
	
	}
}
