namespace Zenrolia.Robotics.Language
{
    /// <summary>
    /// NONE marks a local that is not a collection.
    /// </summary>
    public enum LocalVariableKind
    {
        NONE,
    	ARRAY,
    	HASHTABLE,
    }
}
