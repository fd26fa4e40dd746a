using System;

namespace Zenrolia.Robotics.Diagnostics
{
	/// <summary>
	/// Flags that can be combined to tag support information.
	/// </summary>
	[Flags]
	public enum Classification
	{
	    Version = 0x01,
	    Executable = 0x02,
	    Dll = 0x04,
	    Message = 0x08
	}
}
