// Part of the working replacement of the editor library (utilities), written from 002's calls.
using System.Collections.Generic;
using System.Linq;

namespace ActiproSoftware.Text.Utility
{
    /// <summary>Sorts objects so that each <see cref="IOrderable"/> meets its orderings; others keep their order.</summary>
    public static class OrderableHelper
    {
        public static IList<T> Sort<T>(IEnumerable<T> items)
        {
            List<T> list = items.ToList();
            int count = list.Count;
            // after[i] holds the indexes that must come after i.
            var after = new List<int>[count];
            var incoming = new int[count];
            for (int i = 0; i < count; i++)
            {
                after[i] = new List<int>();
            }

            for (int i = 0; i < count; i++)
            {
                if (!(list[i] is IOrderable orderable) || orderable.Orderings == null)
                {
                    continue;
                }

                foreach (Ordering ordering in orderable.Orderings)
                {
                    for (int j = 0; j < count; j++)
                    {
                        if (j == i || !(list[j] is IKeyedObject keyed) || keyed.Key != ordering.Key)
                        {
                            continue;
                        }

                        int first = ordering.Placement == OrderPlacement.Before ? i : j;
                        int second = first == i ? j : i;
                        after[first].Add(second);
                        incoming[second]++;
                    }
                }
            }

            var result = new List<T>(count);
            var done = new bool[count];
            while (result.Count < count)
            {
                // The first item in the original order that nothing still waits before; on a cycle, the first left.
                int next = -1;
                for (int i = 0; i < count && next < 0; i++)
                {
                    if (!done[i] && incoming[i] == 0)
                    {
                        next = i;
                    }
                }

                if (next < 0)
                {
                    next = System.Array.IndexOf(done, false);
                }

                done[next] = true;
                result.Add(list[next]);
                foreach (int j in after[next])
                {
                    incoming[j]--;
                }
            }

            return result;
        }
    }
}
