namespace Zenrolia.Robotics.Language.Serialization
{
    /// <summary>
    /// Says whether a save is a plain save or a save-as.
    /// </summary>
    public enum DataSerializationReason
	{
		SAVE,
		SAVE_AS,

		// The values test the reason under the names below. Only SAVE and SAVE_AS are ever set
		// (Database.save and saveAs), so each name stands for one of them: the checks that clear
		// the modified flags and the first name of each accepted pair mean a plain save, the
		// second name of each pair a save-as.
		SaveCommit = SAVE,
		EXPORT = SAVE,
		GENERATION = SAVE,
		EDITION = SAVE,
		FILE = SAVE,
		INTERNAL_BACKUP = SAVE,
		PROGRAM_CREATION = SAVE,
		COPY = SAVE_AS,
		TRANSFER = SAVE_AS,
		PACKET = SAVE_AS,
		EXPLORER = SAVE_AS,
		RECOVERY_BACKUP = SAVE_AS,
		SERIALIZATION = SAVE_AS,
		TRANSFORM = SAVE_AS,
		PROGRAM_VALIDATION = SAVE_AS,
	}
}
