namespace Zenrolia.Robotics.Language.Types
{
	/// <summary>
	/// The return of a prototype that returns nothing.
	/// </summary>
	public static class VoidType
	{
		/// <summary>
		/// The word a prototype shows for it.
		/// </summary>
		public const string keyword = "void";
	}
}
