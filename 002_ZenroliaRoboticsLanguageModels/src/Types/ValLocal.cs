/*
 * A local variable is a name bound to a type, and two locals are equal only when both their names
 * and their types are equal.
 */
using System;
using Zenrolia.Robotics.Language.Models.ContentProvider;

namespace Zenrolia.Robotics.Language.Models.Types
{
    public class ValLocal : ValVariable, IEquatable<ValLocal>
    {
        public ValLocal(string name, IValType type)
            : base(name, type)
        { }

        public bool Equals(ValLocal other)
        {
            // A null argument, or a non-ValLocal object that reaches this through the cast below,
            // is never equal.
            return other != null && Name.Equals(other.Name) && Type.Equals(other.Type);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ValLocal);
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode() + Type.GetHashCode();
        }
    }
}
