/*
 * Array variable data that adds an ordered list of dimension sizes to a name, type and
 * accessibility, with value equality over all four.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zenrolia.Robotics.Language.Models.Types
{
    public sealed class ValDataArray : ValData, IEquatable<ValDataArray>, IValVariableArray
    {
        /// <inheritdoc />
        public IReadOnlyList<int> Sizes { get; }

        public ValDataArray(ValData valData, IEnumerable<int> sizes)
            :base(valData.Name, valData.Type, valData.Accessibility)
        {
            // ToList copies the sizes, so later changes to the passed sequence do not affect this
            // array.
            this.Sizes = sizes.ToList();
        }

        public bool Equals(ValDataArray other)
        {
            bool checkSizes = this.Sizes.SequenceEqual(other.Sizes);
            return this.Name.Equals(other.Name) && this.Accessibility.Equals(other.Accessibility) && Type.Equals(other.Type) && checkSizes;
        }

        public override bool Equals(object obj)
        {
            return obj is ValDataArray l_other && this.Equals(l_other);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Sizes are folded in order as hash * 31 + size, so [2, 3] gives (0*31+2)*31+3 =
                // 65; unchecked lets the sum wrap on overflow.
                return this.Name.GetHashCode() + this.Accessibility.GetHashCode() + this.Type.GetHashCode() + this.Sizes.Aggregate(0, (hash, size) => hash * 31 + size);
            }
        }
    }
}
