/*
 * Parses dot-separated whole-number version text into an integer array and exposes it through
 * positional accessors, text output, ordering and equality. Parse is the only way to fill the
 * private array, and every other member reads that array. Ordering pads the shorter array with
 * zeros, while equality requires arrays of equal length.
 */
using System;
using System.Globalization;
using System.Linq;

namespace Zenrolia.Robotics
{
    /// <summary>Variant of version number that is a sequence of .-separated integers.</summary>
    public class NumericalVersion : IComparable, IComparable<NumericalVersion>, IEquatable<NumericalVersion>
    {

        public static NumericalVersion Parse(string version)
        {
            int[] versions;

            // Null or empty text yields the single-part version "0" rather than an exception.
            if (string.IsNullOrEmpty(version))
            {
                return new NumericalVersion() { Versions = new int[] { 0 } };
            }
            else
            {
                // RemoveEmptyEntries drops empty sections, so "1..2" and "1.2." both parse to [1,
                // 2]. int.Parse throws on any section that is not a whole number, and in that case
                // no instance is returned.
                versions = version.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(section => int.Parse(section))
                    .ToArray();
                return new NumericalVersion() { Versions = versions };
            }
        }




        /// <summary>
        /// Holds the parsed parts in order. Parse always sets it, so members read it without a null
        /// check.
        /// </summary>
        private int[] Versions { get; set; }

        /// <summary>Gets major version (first section).</summary>
        public int Major
        {
            get
            {
                // Returns -1 for a missing part so callers can tell it apart from an explicit 0.
                // For example, "4" gives Major 4, Minor -1 and Build -1.
                if (Versions.Length < 1)
                {
                    return -1;
                }
                else
                {
                    return Versions[0];
                }
            }
        }

        /// <summary>Gets minor version (second section).</summary>
        public int Minor
        {
            get
            {
                if (Versions.Length < 2)
                {
                    return -1;
                }
                else
                {
                    return Versions[1];
                }
            }
        }

        /// <summary>Gets build version (third section).</summary>
        public int Build
        {
            get
            {
                if (Versions.Length < 3)
                {
                    return -1;
                }
                else
                {
                    return Versions[2];
                }
            }
        }

        /// <summary>Gets version section data.</summary>
        public int this[int index]
        {
            get
            {
                // Any index at or past the last part returns -1, the same way the named accessors
                // do.
                if (Versions.Length <= index)
                {
                    return -1;
                }
                else
                {
                    return Versions[index];
                }
            }
        }

        public override string ToString()
        {
            // The accumulator is empty only before the first part, so that part is written without
            // a leading dot. Parts [1, 2, 3] become "1.2.3".
            return Versions.Aggregate(string.Empty, (a, b) => string.IsNullOrEmpty(a) ? b.ToString(CultureInfo.InvariantCulture) : a + "." + b.ToString());
        }

        private static int CompareTo(int[] a, int[] b)
        {
            int compare;

            if (a == null)
            {
                throw new ArgumentNullException(nameof(a));
            }

            if (b == null)
            {
                throw new ArgumentNullException(nameof(b));
            }

            compare = 0;

            // Runs over the longer array and reads missing parts as 0, so "1.2" and "1.2.0"
            // compare as 0. For "1.2" against "1.10", the second step compares 2 with 10 and
            // returns -1.
            for (int i = 0; i < Math.Max(a.Length, b.Length); i++)
            {
                int a2 = i < a.Length ? a[i] : 0;
                int b2 = i < b.Length ? b[i] : 0;

                compare = a2 < b2 ? -1 : a2 > b2 ? 1 : 0;

                // The first differing part decides the order, and later parts are not looked at.
                if (compare != 0)
                    break;
            }

            return compare;
        }



        int IComparable.CompareTo(object obj)
        {
            // An object that is not a NumericalVersion becomes null through the as cast and so
            // reaches the null check in CompareTo.
            return CompareTo(obj as NumericalVersion);
        }
        public int CompareTo(NumericalVersion other)
        {
            if (other == null)
            {
                throw new ArgumentNullException(nameof(other));
            }
            else
            {
                return CompareTo(Versions, other.Versions);
            }
        }



        /// <summary>Gets a value determining if target is equal.</summary>
        public override bool Equals(object obj)
        {
            return Equals(obj as NumericalVersion);
        }
        /// <summary>Gets a value determining if target is equal.</summary>
        public bool Equals(NumericalVersion other)
        {
            if (other is null)
                return false;

            if (ReferenceEquals(other, this))
                return true;

            // Instances of different runtime types are never equal, even when their parts match.
            if (GetType() != other.GetType())
                return false;

            // Equality is exact part by part, so "1.2" and "1.2.0" are not equal here.
            if (Versions.Length != other.Versions.Length)
                return false;

            return !Versions.Where((v, i) => (v != other.Versions[i])).Any();
        }
        /// <summary>Gets a value determining if target is equal.</summary>
        public static bool operator ==(NumericalVersion a, NumericalVersion b)
        {
            // The static object.Equals returns true when both are null and false when only one is
            // null, and otherwise calls the Equals override.
            return Equals(a, b);
        }
        /// <summary>Gets a value determining if target is not equal.</summary>
        public static bool operator !=(NumericalVersion a, NumericalVersion b)
        {
            return !(a == b);
        }
        /// <summary>Gets a value determining if a is greater than b.</summary>
        public static bool operator >(NumericalVersion a, NumericalVersion b)
        {
            // These operators call CompareTo on the left operand, so a null right operand throws
            // ArgumentNullException.
            return a.CompareTo(b) > 0;
        }
        /// <summary>Gets a value determining if a is less than b.</summary>
        public static bool operator <(NumericalVersion a, NumericalVersion b)
        {
            return a.CompareTo(b) < 0;
        }
        /// <summary>Gets a value determining if a is greater than or equal to b.</summary>
        public static bool operator >=(NumericalVersion a, NumericalVersion b)
        {
            return a.CompareTo(b) >= 0;
        }
        /// <summary>Gets a value determining if a is less than or equal to b.</summary>
        public static bool operator <=(NumericalVersion a, NumericalVersion b)
        {
            return a.CompareTo(b) <= 0;
        }
        public override int GetHashCode()
        {
            // Combines only the first three accessor values, so a missing part adds the hash of
            // -1. Equal versions hold identical arrays and therefore hash alike.
            return Major.GetHashCode() ^ Minor.GetHashCode() ^ Build.GetHashCode();
        }
    }
}
