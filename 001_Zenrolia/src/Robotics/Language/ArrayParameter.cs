namespace Zenrolia.Robotics.Language
{
	/// <summary>
	/// Display of an array parameter in a prototype.
	/// </summary>
	internal static class ArrayParameter
	{
		/// <summary>
		/// Marker of an array parameter; {0} is its rank, so a parameter of rank 2 shows "[2]".
		/// </summary>
		public const string DEFAULT_PARAMETER_FORMAT = "[{0}]";
	}
}
