using System;
using System.Diagnostics.CodeAnalysis;

#nullable enable

namespace Zenrolia.Robotics.Language
{
    /// <summary>
    /// Base of program keys; both comparison interfaces route to one protected CompareTo.
    /// </summary>
    [Serializable]
    public abstract class Key : IComparable<Key>, IComparable
    {
        protected abstract int CompareTo(Key x_key);

        // IComparable<Key> members

        int IComparable<Key>.CompareTo(Key x_key)
        {
            return CompareTo(x_key);
        }

        // IComparable members

        int IComparable.CompareTo(object? x_obj)
        {
            int result;

            // The same instance compares equal without calling the subclass.
            if (ReferenceEquals(this, x_obj))
                result = 0;
            else {
                // Non-key objects become null and are passed to the subclass comparison.
                Key? key = x_obj as Key;
                result = CompareTo(key);
            }

            return result;
        }
    }
}
