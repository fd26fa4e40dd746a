using System;

namespace Zenrolia.Robotics
{
	/// <summary>
	/// Flag values that may be combined to select several process groups at once.
	/// </summary>
	[Flags]
	public enum ProcessFilter
	{
	    OldSessions = 0x01,
	    CurrentSession	 = 0x02,
	    Orphan	 = 0x04
	}
}
