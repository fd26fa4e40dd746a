// Part of the working replacement of the editor library (utilities), written from 002's calls.
using System;
using System.Collections.Generic;

namespace ActiproSoftware.Text.Utility
{
    /// <summary>Values that an object keeps for others, by key (often a type).</summary>
    public interface IPropertyDictionary : IDictionary<object, object>
    {
        /// <summary>Gets the value under <paramref name="key"/> when it is a <typeparamref name="T"/>.</summary>
        bool TryGetValue<T>(object key, out T value);

        /// <summary>The value kept under <c>typeof(T)</c>, made by <paramref name="create"/> the first time.</summary>
        T GetOrCreateSingleton<T>(Func<T> create);

        /// <summary>The value kept under <paramref name="key"/>, made by <paramref name="create"/> the first time.</summary>
        T GetOrCreateSingleton<T>(object key, Func<T> create);
    }

    /// <summary>A thread-safe <see cref="IPropertyDictionary"/>.</summary>
    public class PropertyDictionary : Dictionary<object, object>, IPropertyDictionary
    {
        public bool TryGetValue<T>(object key, out T value)
        {
            lock (this)
            {
                if (base.TryGetValue(key, out object item) && item is T typed)
                {
                    value = typed;
                    return true;
                }
            }

            value = default(T);
            return false;
        }

        public T GetOrCreateSingleton<T>(Func<T> create) => GetOrCreateSingleton(typeof(T), create);

        public T GetOrCreateSingleton<T>(object key, Func<T> create)
        {
            lock (this)
            {
                if (base.TryGetValue(key, out object item) && item is T typed)
                {
                    return typed;
                }

                T value = create();
                this[key] = value;
                return value;
            }
        }
    }
}
