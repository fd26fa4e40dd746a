using System.Diagnostics;
using Zenrolia.Diagnostics;

namespace Zenrolia.Trace
{
    /// <summary>
    /// Traces under a <see cref="TraceLevel"/>, whose name is the trace id.
    /// </summary>
    public static class TraceLevelExtension
    {
        public static void Format(this IFullTrace trace, TraceLevel level, string format, params object[] p)
        {
            trace.Format(level.ToString(), format, p);
        }
    }
}
