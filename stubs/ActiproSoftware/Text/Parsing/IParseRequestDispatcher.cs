// Part of the working replacement of the editor library (parser framework), written from 002's calls.
namespace ActiproSoftware.Text.Parsing
{
    /// <summary>Runs parse requests; callers may wait for a source's pending parse.</summary>
    public interface IParseRequestDispatcher
    {
        /// <summary>Waits until no parse of <paramref name="sourceKey"/> is pending; false if one still is after <paramref name="timeout"/> ms.</summary>
        bool WaitForParse(string sourceKey, int timeout);
    }
}
