/*
 * A data variable that is a hash table; it copies name, type and accessibility from an existing
 * ValData and adds a key count.
 */
using System;

namespace Zenrolia.Robotics.Language.Models.Types
{
    /// <summary>
    /// Represents a hash table variable of a data (&lt;data&gt;).
    /// </summary>
    public sealed class ValDataHashtable : ValData, IEquatable<ValDataHashtable>, IValHashtable
    {
        public int NbKeys { get; }

        public ValDataHashtable(ValData valData, int nbKeys) : base(valData.Name, valData.Type, valData.Accessibility)
        {
            NbKeys = nbKeys;
        }

        public bool Equals(ValDataHashtable other)
        {
            var l_result = Name.Equals(other.Name) &&
                           Accessibility.Equals(other.Accessibility) &&
                           Type.Equals(other.Type);

            // NbKeys counts only here; Equals(object) and GetHashCode are inherited from ValData
            // and ignore it.
            return l_result && NbKeys.Equals(other.NbKeys);
        }
    }
}
