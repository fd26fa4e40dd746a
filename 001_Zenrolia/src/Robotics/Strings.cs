namespace Zenrolia.Robotics
{
    /// <summary>
    /// Placeholder for a hidden string table: its texts are not in the code and are not recovered.
    /// Returns the class name followed by the key.
    /// </summary>
    internal static class Strings
    {
        public static string Get(int key) => "Strings" + key;
    }
}
