// Part of the working replacement of the editor library (language object), written from 002's calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ActiproSoftware.Text.Utility;

namespace ActiproSoftware.Text.Implementation
{
    /// <summary>A language with a service registry: each service is kept under the type it is registered as.</summary>
    public class SyntaxLanguage : ISyntaxLanguage
    {
        private readonly object m_gate = new object();

        // Registration order is kept so that lookups by assignable type are stable.
        private readonly List<KeyValuePair<Type, object>> m_services = new List<KeyValuePair<Type, object>>();

        public SyntaxLanguage(string key)
        {
            Key = key;
        }

        public string Key { get; }

        public event EventHandler<CollectionChangeEventArgs<object>> ServiceAdded;
        public event EventHandler<CollectionChangeEventArgs<object>> ServiceRemoved;

        public T GetService<T>()
        {
            lock (m_gate)
            {
                foreach (var pair in m_services)
                {
                    if (pair.Key == typeof(T))
                    {
                        return (T)pair.Value;
                    }
                }

                foreach (var pair in m_services)
                {
                    if (pair.Value is T service)
                    {
                        return service;
                    }
                }
            }

            return default(T);
        }

        public IEnumerable<T> GetServices<T>()
        {
            List<T> services;
            lock (m_gate)
            {
                services = m_services.Select(pair => pair.Value).OfType<T>().Distinct().ToList();
            }

            return OrderableHelper.Sort(services);
        }

        public void RegisterService<T>(T service)
        {
            if (service == null)
            {
                throw new ArgumentNullException(nameof(service));
            }

            object removed = null;
            lock (m_gate)
            {
                int index = m_services.FindIndex(pair => pair.Key == typeof(T));
                if (index >= 0)
                {
                    removed = m_services[index].Value;
                    m_services[index] = new KeyValuePair<Type, object>(typeof(T), service);
                }
                else
                {
                    m_services.Add(new KeyValuePair<Type, object>(typeof(T), service));
                }
            }

            if (removed != null)
            {
                OnServiceRemoved(new CollectionChangeEventArgs<object>(CollectionChangeAction.Remove, removed));
            }

            OnServiceAdded(new CollectionChangeEventArgs<object>(CollectionChangeAction.Add, service));
        }

        public bool UnregisterService<T>()
        {
            object removed;
            lock (m_gate)
            {
                int index = m_services.FindIndex(pair => pair.Key == typeof(T));
                if (index < 0)
                {
                    return false;
                }

                removed = m_services[index].Value;
                m_services.RemoveAt(index);
            }

            OnServiceRemoved(new CollectionChangeEventArgs<object>(CollectionChangeAction.Remove, removed));
            return true;
        }

        public bool IsServiceRegistered<T>()
        {
            lock (m_gate)
            {
                return m_services.Any(pair => pair.Key == typeof(T));
            }
        }

        protected virtual void OnServiceAdded(CollectionChangeEventArgs<object> e) => ServiceAdded?.Invoke(this, e);

        protected virtual void OnServiceRemoved(CollectionChangeEventArgs<object> e) => ServiceRemoved?.Invoke(this, e);

        public override string ToString() => Key;
    }
}
