/*
 * Identifies a program file by name and path, so that identifiers built separately compare as the
 * same program. Name is matched case-sensitively and Path case-insensitively, and the hash code
 * uses the same two comparers, so equal identifiers always get equal hash codes.
 */
namespace Zenrolia.Robotics.Language.Models.Types
{
    using System;

    /// <summary>
    ///     Represent a program that can be called from srp
    /// </summary>
    public class ValProgramId
    {
        public string Name { get; }

        /// <summary>
        ///     The path, including its name in the C:/usr/{path}/{name}.pg format
        /// </summary>
        public string Path { get; }

        public ValProgramId(string path, string name)
        {
            Path = path;
            Name = name;
        }

        /// <summary>
        /// Leaves Name and Path null. Equality and hashing treat null as an ordinary value, so two
        /// empty identifiers are equal.
        /// </summary>
        public ValProgramId()
        {
        }

        protected bool Equals(ValProgramId other)
        {
            // For example, paths C:/usr/Lib/main.pg and c:/usr/lib/main.pg match, but names Main
            // and main do not.
            return string.Equals(Name, other.Name, StringComparison.Ordinal) &&
                   string.Equals(Path, other.Path, StringComparison.OrdinalIgnoreCase);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((ValProgramId) obj);
        }

        public override int GetHashCode()
        {
            return ((Name != null ? StringComparer.Ordinal.GetHashCode(Name) : 0) * 397) ^
                   (Path != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(Path) : 0);
        }
    }
}
