/// <summary>
/// Placeholder for the obfuscator's string table: its texts are not in the code and are not recovered.
/// Returns the class name followed by the key.
/// </summary>
internal static class lx
{
    public static string com(int key) => "lx" + key;
}
