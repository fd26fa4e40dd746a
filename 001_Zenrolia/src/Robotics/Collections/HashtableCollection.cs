using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;

using Zenrolia.Robotics.Language;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;
using Zenrolia.Robotics.Language.Values;

namespace Zenrolia.Robotics.Collections
{
    /// <summary>
    /// Collection of values of one type under unique string keys, the VAL hashtable. Each value
    /// gets a <see cref="ValueIdentifier"/> holding its <see cref="HashtableKey"/>, so it is named
    /// like table["key"]. Unlike an array, a hashtable may be empty.
    /// </summary>
    [Serializable]
    public class HashtableCollection : Collection
    {
        /// <summary>
        /// The values by key, compared ordinally like <see cref="HashtableKey"/>.
        /// </summary>
        protected readonly Dictionary<string, Value> m_values;

        internal HashtableCollection(RoboticsType x_type)
            : this(x_type, new Dictionary<string, Value>())
        {
        }

        internal HashtableCollection(RoboticsType x_type, IDictionary<string, Value> x_values)
            : base(x_type, (x_values ?? throw new ArgumentNullException("x_values")).Values)
        {
            m_values = new Dictionary<string, Value>(x_values, StringComparer.Ordinal);
            foreach (KeyValuePair<string, Value> pair in m_values)
            {
                pair.Value.Identifier = createIdentifier(pair.Key);
            }
        }

        /// <summary>
        /// Gets or sets the value of a key; setting an unknown key adds it, setting a known key
        /// replaces its value, which takes over the identifier of the old one.
        /// </summary>
        public Value this[string x_key]
        {
            get
            {
                if (x_key == null) throw new ArgumentNullException("x_key");
                return m_values[x_key];
            }
            set
            {
                if (x_key == null) throw new ArgumentNullException("x_key");
                if (value == null) throw new ArgumentNullException("value");
                Value old;
                if (!m_values.TryGetValue(x_key, out old))
                {
                    AddPair(x_key, value);
                    return;
                }
                CheckTypeConsistency(value);
                IIdentifier identifier = old.Identifier;
                m_values[x_key] = value;
                value.Identifier = identifier;
                onCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, value, old));
            }
        }

        /// <summary>
        /// The keys, in enumeration order.
        /// </summary>
        public IEnumerable<string> Keys
        {
            get { return m_values.Keys; }
        }

        public bool ContainsKey(string x_key)
        {
            return x_key != null && m_values.ContainsKey(x_key);
        }

        /// <summary>
        /// Returns the key of a value of this collection, or null when the value is not in it.
        /// </summary>
        public string GetKey(Value x_value)
        {
            return m_values.Where(pair => ReferenceEquals(pair.Value, x_value)).Select(pair => pair.Key).FirstOrDefault();
        }

        /// <summary>
        /// Adds a new value of the collection type under x_key.
        /// </summary>
        public virtual Value addNewValue(string x_key)
        {
            Value value = type.CreateValue();
            AddPair(x_key, value);
            return value;
        }

        /// <summary>
        /// Adds x_value under x_key; the key must not be in use yet.
        /// </summary>
        public void AddPair(string x_key, Value x_value)
        {
            if (x_key == null) throw new ArgumentNullException("x_key");
            if (x_value == null) throw new ArgumentNullException("x_value");
            if (m_values.ContainsKey(x_key))
            {
                throw new ArgumentException(string.Format("The key \"{0}\" already exists", x_key), "x_key");
            }
            CheckTypeConsistency(x_value);
            x_value.Identifier = createIdentifier(x_key);
            m_values.Add(x_key, x_value);
            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            onCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, x_value));
        }

        /// <summary>
        /// Removes the value of x_key and destroys it; false when the key is unknown.
        /// </summary>
        public bool RemoveKey(string x_key)
        {
            Value value;
            if (x_key == null || !m_values.TryGetValue(x_key, out value))
            {
                return false;
            }
            m_values.Remove(x_key);
            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            onCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, value));
            // Destroyed only after the notification, so listeners still receive a live value.
            value.Destroy();
            return true;
        }

        public virtual Value GetValue(Key x_key)
        {
            if (x_key == null) throw new ArgumentNullException("x_key");
            HashtableKey key = x_key as HashtableKey;
            if (key == null)
            {
                throw new ArgumentException("invalid key type", "x_key");
            }
            return this[key.name];
        }

        public virtual void setValue(Key x_key, Value x_value)
        {
            if (x_key == null) throw new ArgumentNullException("x_key");
            HashtableKey key = x_key as HashtableKey;
            if (key == null)
            {
                throw new ArgumentException("invalid key type", "x_key");
            }
            this[key.name] = x_value;
        }

        private ValueIdentifier createIdentifier(string x_key)
        {
            return new ValueIdentifier(identifier, new HashtableKey(x_key));
        }

        public override IEnumerator<Value> GetEnumerator()
        {
            return m_values.Values.GetEnumerator();
        }

        public override int Count
        {
            get { return m_values.Count; }
        }

        /// <summary>
        /// A value needs a key to enter a hashtable: use AddPair or addNewValue.
        /// </summary>
        protected override void Add(Value x_item)
        {
            throw new NotSupportedException("A hashtable value needs a key");
        }

        protected override void Clear()
        {
            Value[] values = m_values.Values.ToArray();
            m_values.Clear();
            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            onCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            DestroyValues(values);
        }

        public override bool Contains(Value x_item)
        {
            return m_values.Values.Contains(x_item);
        }

        protected override void CopyTo(Value[] x_array, int x_arrayIndex)
        {
            m_values.Values.CopyTo(x_array, x_arrayIndex);
        }

        public override bool Remove(Value x_item)
        {
            return RemoveKey(GetKey(x_item));
        }

        public override void RemoveRange(Value[] x_values)
        {
            if (x_values == null) throw new ArgumentNullException("x_values");
            // Values that are not in the collection are ignored and left alive.
            string[] keys = x_values.Select(GetKey).Where(key => key != null).Distinct().ToArray();
            if (keys.Length == 0)
            {
                return;
            }
            Value[] removed = keys.Select(key => m_values[key]).ToArray();
            foreach (string key in keys)
            {
                m_values.Remove(key);
            }
            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            onCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            // The reset rehooks only the remaining values, so the removed ones are unhooked here.
            DestroyValues(removed);
        }

        public override void accept(ICollectionVisitor x_visitor)
        {
            if (x_visitor == null) throw new ArgumentNullException("x_visitor");
            x_visitor.Visit(this);
        }

        public override Collection Clone()
        {
            return new HashtableCollection(type, m_values.ToDictionary(pair => pair.Key, pair => pair.Value.Clone()));
        }

        /// <summary>
        /// Only the V2 data format holds hashtables: one value element per key, as
        /// RoboticsType.CreateHashtable reads them back.
        /// </summary>
        public override void save(DataSerializationContext x_context)
        {
            if (x_context == null) throw new ArgumentNullException("x_context");
            switch (x_context.format)
            {
                case DataFormat.DATA_V2:
                    DataSerializationContextV2 context = (DataSerializationContextV2)x_context;
                    context.current.Add(
                        new XAttribute(XNamespace.Xmlns + DataSerializationContextV2.RPDATA, DataSerializationContextV2.RPREF.NamespaceName),
                        new XAttribute("type", type.Name));
                    foreach (KeyValuePair<string, Value> pair in m_values)
                    {
                        XElement element = new XElement(DataSerializationContextV2.RPREF + "value", new XAttribute("key", pair.Key));
                        pair.Value.Save(new DataSerializationContextV2(context, element, true));
                    }
                    break;
                default:
                    throw new NotSupportedException("Hashtables are not supported in this data format");
            }
            base.save(x_context);
        }
    }
}
