namespace Zenrolia.Sp1
{
    /// <summary>
    /// Stand-in for the resource table the exceptions read their default texts from; the table is
    /// not in the code, so each lookup gives the fallback text its caller passes.
    /// </summary>
    internal static class resources
    {
        public static string GetString(string name, int id, string fallback) => fallback;
    }
}
