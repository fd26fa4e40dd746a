namespace Zenrolia.Robotics
{
	/// <summary>
	/// Undo is expected to revert what Execute did.
	/// </summary>
	public interface IUndoableCommand
	{
		void Execute();
		void Undo();
	}
}
