namespace System.Collections.Generic
{
    using System.Linq;

    /// <summary>
    /// Defines extension method on enumerable
    /// </summary>
    public static class EnumerableExtension
    {
        #region Public Methods and Operators

        /// <summary>
        /// Returns a sequence in which nulls are filtered out.
        /// </summary>
        /// <typeparam name="T">The type of objects in the sequence to filter</typeparam>
        /// <param name="this">The sequence of objects</param>
        /// <returns>A sequence in which the null objects are filtered out.</returns>
        public static IEnumerable<T> WhereNotNull<T>(this IEnumerable<T> @this)
        {
            if (@this is null)
                throw new ArgumentNullException(nameof(@this));
            // Filtering is deferred; the null check on the sequence itself happens at call time.
            return @this.Where(a => a is not null);
        }

        /// <summary>
        /// Performs the specified action on each element of the sequence.
        /// </summary>
        /// <typeparam name="T">The type of objects in the sequence to process</typeparam>
        /// <param name="this">The sequence of objects</param>
        /// <param name="action">The action to execute.</param>
        public static void ForEach<T>(this IEnumerable<T> @this, Action<T> action)
        {
            if (@this is null)
                throw new ArgumentNullException(nameof(@this));
#pragma warning disable S3217 // "Explicit" conversions of "foreach" loops should not be used
            // The action is not null-checked; a null action throws NullReferenceException on the
            // first element only, and an empty sequence never calls it.
            foreach (var item in @this)
                action(item);
#pragma warning restore S3217 // "Explicit" conversions of "foreach" loops should not be used
        }

        /// <summary>
        /// Gets the single element of the input sequence, or default if the input sequence is empty
        /// or has more than one element.
        /// </summary>
        /// <typeparam name="T">
        /// Type of the sequence elements.
        /// </typeparam>
        /// <param name="source">
        /// The sequence to return the element from.
        /// </param>
        /// <returns>
        /// The single element in the sequence, or default(T) if the sequence does not contain exactly one element.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// If <paramref name="source"/> is null.
        /// </exception>
        public static T? GetOneOrDefault<T>(this IEnumerable<T> source)
        {
            if (source is null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            // Lists are answered from Count without enumerating, so zero or several elements both
            // give default.
            if (source is IList<T> list)
            {
                switch (list.Count)
                {
                    case 1:
                        return list[0];
                    default:
                        return default;
                }
            }

            using var enumerator = source.GetEnumerator();

            if (!enumerator.MoveNext())
            {
                return default;
            }

            var first = enumerator.Current;

            // A second element means more than one, so default is returned without reading the
            // rest.
            if (!enumerator.MoveNext())
            {
                return first;
            }

            return default;
        }

        /// <summary>
        /// Gets the single element of the input sequence that satisfies a condition, or default value if no such
        /// element or more than one such element is found.
        /// </summary>
        /// <typeparam name="T">
        /// Type of the sequence elements.
        /// </typeparam>
        /// <param name="source">
        /// Sequence to return the element from.
        /// </param>
        /// <param name="predicate">
        /// Condition to test the elements on.
        /// </param>
        /// <returns>
        /// A single element that matches the specified condition, or default(T) if not exactly one such element is found.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// If <paramref name="source" /> or <paramref name="predicate" /> is null.
        /// </exception>
        public static T? GetOneOrDefault<T>(this IEnumerable<T> source, Predicate<T> predicate)
        {
            if (source is null)
            {
                throw new ArgumentNullException(nameof(source));
            }
            if (predicate is null)
            {
                throw new ArgumentNullException(nameof(predicate));
            }

            var result = default(T);
            var count = 0;
            using (var enumerator = source.GetEnumerator())
            {
                // Stops once a second match is found, since the result is already known to be
                // default.
                while (enumerator.MoveNext() && count < 2)
                {
                    if (predicate(enumerator.Current))
                    {
                        result = enumerator.Current;
                        ++count;
                    }
                }
            }

            switch (count)
            {
                case 0:
                    return default(T);
                case 1:
                    return result;
                default:
                    return default(T);
            }
        }

        /// <summary>
        /// Gets the min element based on the comparer provided.
        /// </summary>
        /// <typeparam name="T">The type of object to filter.</typeparam>
        /// <param name="source">The enumerable to filter.</param>
        /// <param name="comparer">A element provider that is used to compare elements.</param>
        /// <returns>The min element.</returns>
        public static T? MinBy<T>(this IEnumerable<T> source, Func<T, IComparable> comparer)
        {
            if (source is null)
                throw new ArgumentNullException(nameof(source));

            // Aggregate throws InvalidOperationException on an empty sequence. On ties the earlier
            // element is kept because only a strictly greater key switches to b.
            return source.Aggregate((a, b) => comparer(a).CompareTo(comparer(b)) > 0 ? b : a);
        }

        #endregion
    }
}
