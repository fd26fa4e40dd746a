// Part of the working replacement of the editor library (utilities), written from 002's calls.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ActiproSoftware.Text.Utility
{
    /// <summary>An observable collection whose items are also found by key.</summary>
    public interface IKeyedObservableCollection<T> : IList<T>, System.Collections.Specialized.INotifyCollectionChanged
    {
        /// <summary>The item with <paramref name="key"/>, or the default value.</summary>
        T this[string key] { get; }

        bool Contains(string key);
    }

    /// <summary>An <see cref="IKeyedObservableCollection{T}"/> of keyed objects.</summary>
    public class KeyedObservableCollection<T> : ObservableCollection<T>, IKeyedObservableCollection<T> where T : IKeyedObject
    {
        public KeyedObservableCollection() { }

        public KeyedObservableCollection(IEnumerable<T> items) : base(items) { }

        public T this[string key] => this.FirstOrDefault(item => item != null && item.Key == key);

        public bool Contains(string key) => this.Any(item => item != null && item.Key == key);
    }
}
