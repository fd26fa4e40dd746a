using System;


namespace Zenrolia.Robotics
{
	/// <summary>
	/// Flags; RemoteAccessCs8Cs9 is 0x160, which combines MasterRemoteAccess, VncRemoteMaintenance
	/// and a further bit 0x100 that has no name here.
	/// </summary>
	[Flags]	
		public enum TargetContextType
	{
		RemoteConnection = 0x00000001,
		ClientRemoteAccess = 0x00000002,
		CommandGate = 0x00000004,
		Console = 0x00000008,
		MasterRemoteAccess = 0x00000010,
		VncRemoteMaintenance = 0x00000020,
		WebRemoteMaintenance = 0x00000040,
		Ftp = 0x00000080,
		RemoteAccessCs8Cs9 = 0x00000160,
	}
}
