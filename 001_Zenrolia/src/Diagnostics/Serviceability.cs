using System;
using System.Diagnostics;

namespace Zenrolia.Diagnostics
{
    /// <summary>
    /// SDK Core traces.
    /// </summary>
    internal sealed class Serviceability
    {
        private Serviceability()
        {
        }

        private static TraceSource setupSource(string name)
        {
            TraceSource result = new TraceSource(name);

            result.TraceInformation("Enable \"Zenrolia.Trace.SourceNameLevelSwitch\" to set a severity filter");

            return result;
        }

        /// <summary>
        /// The level is read from the application config switch and defaults to Error.
        /// </summary>
        public static TraceSwitch levelSwitch { get; } = new TraceSwitch("Zenrolia.Trace.SourceNameLevelSwitch", "Please set this switch in your .config file only, additional parameters to trace setup are not supported.", "Error");
        public static TraceSource languageSource { get; } = new TraceSource("Language");
        public static TraceSource defaultSource { get; } = setupSource("Default");
        public static BooleanSwitch keepInternalDTX { get; } = new BooleanSwitch("Zenrolia.Trace.KeepInternalDTX", "Disables the asynchronous DTXs optimization and keep Command.internalDTX.", "false");

        /// <summary>
        /// Output a trace with the given source.
        /// </summary>
        /// <param name="param">One object</param>
        public static void trace(object param)
        {
            // Prepends the local time to the message and logs it as Verbose with event id 0.
            defaultSource.TraceData(TraceEventType.Verbose, 0, DateTime.Now.ToString() + "  " + param);
        }

        /// <summary>
        /// Output a trace with the given source.
        /// </summary>
        /// <param name="eventType">The event type.</param>
        /// <param name="format">Format to print.</param>
        /// <param name="param">Params</param>
        public static void trace(TraceEventType eventType, string format, params object[] param)
        {
            // Uses event id -1, unlike the untyped overload above, which uses 0.
            defaultSource.TraceEvent(eventType, -1, format, param);
        }
    }
}
