namespace Zenrolia.Robotics
{
	/// <summary>
	/// Source of the arm position: none, the emulator or the real target.
	/// </summary>
	public enum PositionSynchronizerMode
	{
		None,
		Emulator,
		Target,
	}
}
