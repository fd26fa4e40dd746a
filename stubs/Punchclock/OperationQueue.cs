// Working replacement for the Punchclock package (not served here): the OperationQueue that
// SoapProxyV0 uses. It runs at most N operations at a time, the highest priority first, and
// operations of the same priority in the order they were enqueued.
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Reactive.Subjects;

namespace Punchclock
{
    public class OperationQueue
    {
        readonly int maximumConcurrent;
        readonly List<Entry> waiting = new List<Entry>();
        readonly object gate = new object();
        int running;
        long sequence;

        class Entry
        {
            public int Priority;
            public long Sequence;
            public Action Start;
        }

        public OperationQueue(int maximumConcurrent = 4)
        {
            if (maximumConcurrent < 1) throw new ArgumentOutOfRangeException(nameof(maximumConcurrent));
            this.maximumConcurrent = maximumConcurrent;
        }

        /// <summary>Queues an operation; it starts when a slot is free and no operation of higher priority waits.
        /// The result replays the operation's values to every subscriber.</summary>
        public IObservable<T> EnqueueObservableOperation<T>(int priority, Func<IObservable<T>> asyncCalculationFunc)
        {
            var result = new ReplaySubject<T>();
            var entry = new Entry { Priority = priority };
            entry.Start = () =>
            {
                IObservable<T> operation;
                try { operation = asyncCalculationFunc(); }
                catch (Exception ex) { operation = Observable.Throw<T>(ex); }
                operation.Finally(Release).Subscribe(result);
            };
            lock (gate)
            {
                entry.Sequence = sequence++;
                waiting.Add(entry);
            }
            StartNext();
            return result;
        }

        void Release()
        {
            lock (gate) running--;
            StartNext();
        }

        void StartNext()
        {
            Entry next;
            lock (gate)
            {
                if (running >= maximumConcurrent || waiting.Count == 0) return;
                next = waiting[0];
                foreach (var e in waiting)
                    if (e.Priority > next.Priority || (e.Priority == next.Priority && e.Sequence < next.Sequence)) next = e;
                waiting.Remove(next);
                running++;
            }
            next.Start();
        }
    }
}
