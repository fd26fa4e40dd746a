namespace Zenrolia.IO
{
	/// <summary>
	/// Says what to do when a destination already exists; ASK defers the choice to the user.
	/// </summary>
	public enum OverwriteMode
	{
		YES,
    	NO,
    	ASK,
	}

    
}
