using System;
using System.Globalization;

#nullable enable

namespace Zenrolia.Robotics.Language
{
    /// <summary>
    /// Hashtable entry key wrapping a string name, compared and matched ordinally.
    /// </summary>
    [Serializable]
    public sealed class HashtableKey : Key, IComparable<HashtableKey>, IEquatable<HashtableKey>
    {
        public string name => m_keyName;

        private readonly string m_keyName;

        public HashtableKey(string x_keyName)
        {
            if (x_keyName == null) {
                throw new ArgumentNullException("x_keyName");
            }
            m_keyName = x_keyName;
        }

        public override string ToString()
        {
            // For name abc this returns "abc" in double quotes.
            return string.Format(CultureInfo.InvariantCulture, "\"{0}\"", m_keyName);
        }

        protected override int CompareTo(Key x_key)
        {
            HashtableKey? key = x_key as HashtableKey;

            // Any non-hashtable key, or null, sorts after this one; the order is not symmetric
            // across key kinds.
            if (key is null)
                return -1;

            return CompareTo(key);
        }

        public int CompareTo(HashtableKey x_key)
        {
            // Ordinal comparison, case-sensitive and culture-independent, matching Equals.
            return string.Compare(m_keyName, x_key.m_keyName, StringComparison.Ordinal);
        }

        public override bool Equals(object? x_obj)
        {
            bool result;

            if (ReferenceEquals(this, x_obj))
                result = true;
            else {
                HashtableKey? key = x_obj as HashtableKey;
                result = Equals(key);
            }

            return result;
        }

        public override int GetHashCode()
        {
            // Uses string.GetHashCode, consistent with ordinal equality.
            return m_keyName.GetHashCode();
        }

        // IEquatable<HashtableKey> members

        public bool Equals(HashtableKey? x_other)
        {
            return x_other is {} && StringComparer.Ordinal.Equals(m_keyName, x_other.m_keyName);
        }
    }
}
