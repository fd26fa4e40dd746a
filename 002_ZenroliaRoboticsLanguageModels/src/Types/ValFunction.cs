/*
 * Describes a user-defined function by its name, return type and ordered parameters, and compares
 * functions structurally. Two functions are equal when they have the same concrete type, the same
 * name, equal return types and the same parameters in the same order. The == and != operators go
 * through this same check.
 */
namespace Zenrolia.Robotics.Language.Models.Types
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;

    /// <summary>
    ///     The type of a user defined function
    /// </summary>
    public class ValFunction : IEquatable<ValFunction>, IValFunction, ISymbol
    {
        /// <summary>
        ///     The function name
        /// </summary>
        public string Name { get; }

        public IValType ReturnType { get; }

        /// <summary>
        ///     The function parameters
        /// </summary>
        public IEnumerable<ValParameter> Parameters { get; }

        public ValFunction(string name, IValType returnType, IEnumerable<ValParameter> parameters = null)
        {
            Name = name;
            // A missing parameter list becomes an empty sequence, so Parameters is never null
            // after construction and equality can enumerate it directly.
            Parameters = parameters ?? Enumerable.Empty<ValParameter>();
            ReturnType = returnType;
        }

        #region Equalities Members

        public bool Equals(ValFunction other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Parameters are matched element by element with their own Equals, so parameters (a,
            // b) and (b, a) differ.
            return string.Equals(Name, other.Name) && Equals(ReturnType, other.ReturnType) && Parameters.SequenceEqual(other.Parameters);
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            return obj.GetType() == GetType() && Equals((ValFunction) obj);
        }

        public override int GetHashCode()
        {
            // Only the parameter count enters the hash, not the parameters themselves. Equal
            // functions always have equal counts, so the hash stays consistent with Equals.
            return (((Name != null ? Name.GetHashCode() : 0) * 397) ^ (ReturnType != null ? ReturnType.GetHashCode() : 0)) * 397 ^
                   (Parameters != null ? Parameters.Count() : 0);
        }

        public static bool operator ==(ValFunction left, ValFunction right)
        {
            // object.Equals handles nulls and reference identity first, then calls the overridden
            // Equals.
            return Equals(left, right);
        }

        public static bool operator !=(ValFunction left, ValFunction right)
        {
            return !Equals(left, right);
        }

        #endregion


        public override string ToString()
        {
            return $"Name: {Name}";
        }

    }
}
