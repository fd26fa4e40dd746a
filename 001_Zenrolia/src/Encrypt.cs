/// <summary>
/// Placeholder for the hidden resource-name table: its texts are not in the code and are not recovered.
/// Returns the class name followed by the key.
/// </summary>
internal static class Encrypt
{
    public static string DeEncripta(int key) => "Encrypt" + key;
}
