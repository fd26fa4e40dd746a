/*
 * A local variable with one or more dimension sizes; for example, [2][3] gives Sizes {2, 3}.
 * Equality compares name, type and sizes in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zenrolia.Robotics.Language.Models.Types
{
    /// <summary>
    /// Represents a one or multi dimension array variable of a local (&lt;local value&gt;).
    /// </summary>
    /// <example>
    /// local num lnum_Cube[2][3];
    /// lnum_Cube = 5 6 7
    ///             8 9 10
    /// </example>
    public sealed class ValLocalArray : ValLocal, IEquatable<ValLocalArray>, IValVariableArray
    {
        public IReadOnlyList<int> Sizes { get; }

        public ValLocalArray(ValLocal valLocal, IEnumerable<int> sizes) : base(valLocal.Name, valLocal.Type)
        {
            // Sizes are copied into a list, so later changes to the source sequence do not affect
            // them.
            Sizes = sizes.ToList();
        }

        public bool Equals(ValLocalArray other)
        {
            var l_sizesEquals = Sizes.SequenceEqual(other.Sizes);
            var l_result = Name.Equals(other.Name) && Type.Equals(other.Type);
            return l_result && l_sizesEquals;
        }

        public override bool Equals(object obj)
        {
            return obj is ValLocalArray l_other && Equals(l_other);
        }

        public override int GetHashCode()
        {
            // Sizes hash as hash * 31 + size, starting from 0. For example, {2, 3} gives (0 * 31 +
            // 2) * 31 + 3 = 65, and unchecked lets large values wrap instead of throwing.
            return Name.GetHashCode() + Type.GetHashCode() + Sizes.Aggregate(0, (hash, size) => unchecked(hash * 31 + size));
        }
    }
}
