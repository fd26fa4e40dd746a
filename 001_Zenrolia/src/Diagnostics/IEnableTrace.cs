namespace Zenrolia.Diagnostics
{
    /// <summary>
    /// Marks a class that traces through <see cref="EnableTraceExtension"/>.
    /// </summary>
    public interface IEnableTrace
    {
    }
}
