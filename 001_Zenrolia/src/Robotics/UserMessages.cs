namespace Zenrolia.Robotics
{
    /// <summary>
    /// Placeholder for the hidden message table: its texts are not in the code and are not recovered.
    /// Returns the class name followed by the key.
    /// </summary>
    internal static class UserMessages
    {
        public static string GetMessage(int key) => "UserMessages" + key;
    }
}
