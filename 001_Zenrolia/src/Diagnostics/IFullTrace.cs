/*
 * Declares tracing calls keyed by a trace id: plain text, a format string with arguments, one
 * formatted line per sequence item, and a deferred message factory.
 */
using System;
using System.Collections.Generic;

namespace Zenrolia.Diagnostics
{
  public interface IFullTrace
  {
    void Trace(string traceId, string trace);

    void Format(string traceId, string format, params Object[] p);

    void Foreach<T>(string traceId, IEnumerable<T> list, Func<T, string> formatAction);

    void IfTrace(string traceId, Func<string> messageFactory);
  }
}
