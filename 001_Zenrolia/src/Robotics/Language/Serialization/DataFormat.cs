namespace Zenrolia.Robotics.Language.Serialization
{
	/// <summary>
	/// File format for DAT file.
	/// </summary>
    public enum DataFormat
	{
		/// <summary>
		/// DAT formats.
		/// </summary>
		DATA_V0,
		DATA_V2,
		DATA_V1,
		/// <summary>
		/// VAL3 source form, which the data files do not use.
		/// </summary>
		VAL3
	}
}
