using Splat;
using System;

namespace Zenrolia.Diagnostics
{
    /// <summary>
    /// Implementation of EnableTraceExtension when CoreTrace is included into the application
    /// </summary>
    public static class EnableTraceExtension
    {
        private static IFullTrace mTrace;

        /// <summary>
        /// Resolves the trace service from Splat once and caches it. When nothing is registered, a
        /// no-op trace is used. The result is cached either way, so a service registered after the
        /// first call is ignored.
        /// </summary>
        public static IFullTrace Trace()
        {
            if (mTrace == null)
            {
                mTrace = Locator.Current.GetService(typeof(IFullTrace)) as IFullTrace;
                if (mTrace == null)
                {
                    mTrace = TraceOff.Instance;
                }
            }

            return mTrace;
        }

        public static IFullTrace Trace(this IEnableTrace o) => Trace();
    }

    /// <summary>
    /// Trace implementation used when no service is registered. Every member discards its input.
    /// </summary>
    internal class TraceOff : IFullTrace
    {
        private static IFullTrace mInstance;

        /// <summary>
        /// Lazy creation without locking, so concurrent first calls may each create an instance.
        /// </summary>
        internal static IFullTrace Instance => mInstance ?? (mInstance = new TraceOff());

        public void Trace(string traceId, string trace)
        {
        }

        public void Format(string traceId, string format, params object[] p)
        {
        }

        public void Foreach<T>(string traceId, System.Collections.Generic.IEnumerable<T> list, Func<T, string> formatAction)
        {
        }

        public void IfTrace(string traceId, Func<string> messageFactory)
        {
        }
    }
}
