// Part of the working replacement of the editor library (utilities), written from 002's calls.
using System;
using System.Collections.Generic;

namespace ActiproSoftware.Windows.Extensions
{
    /// <summary>Helpers on collections.</summary>
    public static class CollectionExtensions
    {
        /// <summary>Adds each of <paramref name="items"/> to <paramref name="collection"/>, in order.</summary>
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            if (collection == null)
            {
                throw new ArgumentNullException(nameof(collection));
            }

            if (items == null)
            {
                return;
            }

            foreach (T item in items)
            {
                collection.Add(item);
            }
        }
    }
}
