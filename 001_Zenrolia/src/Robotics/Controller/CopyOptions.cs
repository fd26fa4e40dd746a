using System;

namespace Zenrolia.Robotics.Controller
{
	/// <summary>
	/// Flags controlling a copy: optional or mandatory, and whether to create the directory.
	/// </summary>
	[Flags]
	public enum CopyOptions
	{
	    OPTIONAL = 0x01,
	    MANDATORY	 = 0x02,
	    CREATE_DIRECTORY     = 0x04
	}
	
	
}
