/*
 * Turns two delegates into an EqualityComparer, so that hash-based collections and LINQ operators
 * can use equality rules given at the call site. The constructor rejects null delegates, and
 * Equals and GetHashCode only forward to them, so the caller must make sure equal values produce
 * equal hashes.
 */
namespace Zenrolia.Collections {
    using System;
    using System.Collections.Generic;

    /// <summary>Comparateur d'égalité basé sur des délégués</summary>
    /// <typeparam name="TValue">Type de valeur</typeparam>
    public class LinqEqualityComparer<TValue> : EqualityComparer<TValue>
    {
        /// <summary>The comparison.</summary>
        private readonly Func<TValue, TValue, bool> m_pfnComparison;

        /// <summary>The hash.</summary>
        private readonly Func<TValue, int> m_pfnHash;

        /// <summary>Initializes a new instance of the <see cref="LinqEqualityComparer{TValue}"/> class.</summary>
        /// <param name="x_comparison">The comparison.</param>
        /// <param name="x_hash">The obj hash.</param>
        /// <exception cref="ArgumentNullException">Comparison est null.<paramref name="x_comparison"/></exception>
        /// <exception cref="ArgumentNullException">Hash est null.<paramref name="x_hash"/></exception>
        public LinqEqualityComparer(Func<TValue, TValue, bool> x_comparison, Func<TValue, int> x_hash)
        {
            // Both delegates are required; checking them once here lets Equals and GetHashCode
            // call them without null checks.
            if (x_comparison == null)
            {
                throw new ArgumentNullException("pfnComparison");
            }

            if (x_hash == null)
            {
                throw new ArgumentNullException("pfnHash");
            }

            this.m_pfnComparison = x_comparison;
            this.m_pfnHash = x_hash;
        }

        /// <inheritdoc />
        public override bool Equals(TValue x_x, TValue x_y)
        {
            // Nulls and same-reference pairs get no special handling here; the comparison delegate
            // alone decides how they compare.
            return this.m_pfnComparison(x_x, x_y);
        }

        /// <inheritdoc />
        public override int GetHashCode(TValue x_obj)
        {
            return this.m_pfnHash(x_obj);
        }
    }
}
