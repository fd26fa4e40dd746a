/*
 * A named, typed data variable with an accessibility, compared by value.
 */
using System;

namespace Zenrolia.Robotics.Language.Models.Types
{
    /// <summary>
    /// Represents a data of an application (&lt;data&gt;) or a library (&lt;data&gt;).
    /// </summary>
    public class ValData : ValVariable, IEquatable<ValData>
    {
        public Accessibility Accessibility { get; }

        public ValData(string name, IValType type, Accessibility accessibility) : base(name, type)
        {
            Accessibility = accessibility;
        }

        public bool Equals(ValData other)
        {
            // Equality requires the name, accessibility and type to match, and other must not be
            // null. GetHashCode sums the hashes of the same three parts, so equal objects hash
            // alike.
            return Name.Equals(other.Name) && Accessibility.Equals(other.Accessibility) && Type.Equals(other.Type);
        }

        public override bool Equals(object obj)
        {
            return obj is ValData l_valData && Equals(l_valData);
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode() + Accessibility.GetHashCode() + Type.GetHashCode();
        }
    }
}
