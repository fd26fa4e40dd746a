namespace Zenrolia.Robotics.Language.Serialization
{
    /// <summary>
    /// Says whether a save is a plain save or a save-as.
    /// </summary>
    public enum DataSerializationReason
	{
		SAVE,
		SAVE_AS,
	}
}
