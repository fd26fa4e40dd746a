namespace Zenrolia.Robotics.Collections.HiddenStrings
{
	/// <summary>
	/// Placeholder for the part of the obfuscator's string table that the code reads as members
	/// (lx.lx._name) rather than through lx.com(key): its texts are not in the code and are not
	/// recovered. Each member returns the class name followed by its key, like lx.com.
	/// GeometricHashtableCollection reaches it through a using alias.
	/// </summary>
	internal static class lx
	{
		internal const string _572bdd7172b44022adb454fd4eae13c9 = "lx" + "_572bdd7172b44022adb454fd4eae13c9";
	}
}
