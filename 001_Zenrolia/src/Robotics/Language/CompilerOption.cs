using System;

namespace Zenrolia.Robotics.Language
{
	/// <summary>
	/// Flags; NONE is 0, so test options with a mask and not with equality.
	/// </summary>
	[Flags]
	public enum CompilerOption
	{
		NONE			= 0x00,
		VERBOSE 		= 0x01,
        CHECK_IO_LINK = 0x02,
	}
}
