/*
 * A local hash-table variable copied from a ValLocal's name and type. Its key count is fixed at 0,
 * so equality with another local hashtable depends only on name and type.
 */
using System;

namespace Zenrolia.Robotics.Language.Models.Types
{
    /// <summary>
    /// Represents a hash table variable of a local (&lt;local value&gt;).
    /// </summary>
    public sealed class ValLocalHashtable : ValLocal, IEquatable<ValLocalHashtable>, IValHashtable
    {
        public int NbKeys => 0;

        public ValLocalHashtable(ValLocal valLocal) : base(valLocal.Name, valLocal.Type)
        {
        }

        public bool Equals(ValLocalHashtable other)
        {
            var l_result = Name.Equals(other.Name) &&
                           Type.Equals(other.Type);

            return l_result && NbKeys.Equals(other.NbKeys);
        }
    }
}
