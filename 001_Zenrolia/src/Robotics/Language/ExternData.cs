using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Zenrolia.ComponentModel;
using Zenrolia.Robotics.Language.Values;

namespace Zenrolia.Robotics.Language
{
    [Serializable]
    public class ExternData
    {
        private readonly ExternValueCollection m_values;
        private readonly GlobalData m_data;
        private readonly VALLibrary m_library;

        [NonSerialized]
        private ReadOnlyObservableCollection<Value> m_readOnlyValueCollection;

        public VALLibrary library
        {
            get => m_library;
        }

        public GlobalData original
        {
            get => m_data;
        }

        internal ObservableCollection<Value> valuesCore
        {
            get => m_values;
        }

        /// <summary>
        /// Created on first use because the field is not serialized, so after deserialization it
        /// starts null and is rebuilt here.
        /// </summary>
        public ReadOnlyObservableCollection<Value> values
        {
            get
            {
                if (m_readOnlyValueCollection == null)
                    m_readOnlyValueCollection = new ReadOnlyObservableCollection<Value>(m_values);
                return m_readOnlyValueCollection;
            }
        }

        /// <summary>
        /// Both arguments are required; a null library or data throws before any field is set.
        /// </summary>
        public ExternData(VALLibrary x_library, GlobalData x_data)
        {
            if (x_library == null) throw new ArgumentNullException("x_library_cant_be_null");
            if (x_data == null) throw new ArgumentNullException("x_data_cant_be_null");
            m_library = x_library;
            m_data = x_data;
            m_values = new ExternValueCollection();
        }

        /// <summary>
        /// Keeps itself in step with value lifetimes: every value added is watched, and destroying
        /// one removes it from the list.
        /// </summary>
        [Serializable]
        private class ExternValueCollection : ObservableCollection<Value>
        {
            protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs x_e)
            {
                // Subscribing on NewItems and unsubscribing on OldItems pairs each add with one
                // remove, so a replaced or removed value no longer triggers removal here.
                if (x_e.NewItems != null)
                {
                    foreach (Value o in x_e.NewItems)
                    {
                        o.destroyed += Destroyed;
                    }
                }
                if (x_e.OldItems != null)
                {
                    foreach (Value o in x_e.OldItems)
                    {
                        o.destroyed -= Destroyed;
                    }
                }
                // Runs after the handlers are wired, so listeners notified by the base call see
                // values that are already tracked.
                base.OnCollectionChanged(x_e);
            }

            private void Destroyed(object sender, EventArgs e)
            {
                var val = (Value)sender;
                Remove(val);
            }
        }
    }
}
