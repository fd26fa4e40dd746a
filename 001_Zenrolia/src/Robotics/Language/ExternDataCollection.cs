using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;
using Zenrolia.ComponentModel;
using Zenrolia.Collections;

namespace Zenrolia.Robotics.Language
{
    /// <summary>
    /// Mirrors the library database's public data, one ExternData per public GlobalData, and
    /// destroys the values of any entry that leaves.
    /// </summary>
    [Serializable]
    internal sealed class ExternDataCollection : ObservableCollection<ExternData>, IDisposable
    {
        private readonly VALLibrary m_library;
        private VALApplication m_libApp;
        private bool m_disposed;

        /// <summary>
        /// Starts with the public data present now, then listens for database changes and for the
        /// library switching application.
        /// </summary>
        public ExternDataCollection(VALLibrary library)
            : base(CreateExternDataList(library))
        {
            m_library = library;
            followApplication(m_library.application);
            m_library.PropertyChanged += Lib_PropertyChanged;
        }

        public bool IsDisposed
        {
            get { return m_disposed; }
        }

        /// <summary>
        /// The finalizer only marks the object disposed; event handlers are detached only by an
        /// explicit Dispose.
        /// </summary>
        ~ExternDataCollection()
        {
            DoDispose(false);
        }

        public void Dispose()
        {
            DoDispose(true);
            GC.SuppressFinalize(this);
        }

        private void DoDispose(bool disposing)
        {
            if (!m_disposed)
            {
                if (disposing)
                {
                    followApplication(null);
                    m_library.PropertyChanged -= Lib_PropertyChanged;
                }
                m_disposed = true;
            }
        }

        /// <summary>
        /// Moves the database handlers from the application followed so far to x_application (none
        /// when null).
        /// </summary>
        private void followApplication(VALApplication x_application)
        {
            if (m_libApp != null && m_libApp.database != null)
            {
                m_libApp.database.CollectionChanged -= db_CollectionChanged;
                m_libApp.database.itemChanged -= OnLibraryNotified;
            }
            m_libApp = x_application;
            if (m_libApp != null && m_libApp.database != null)
            {
                m_libApp.database.CollectionChanged += db_CollectionChanged;
                m_libApp.database.itemChanged += OnLibraryNotified;
            }
        }

        private void Lib_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A new application means a new database, so the whole list is rebuilt; handlers move
            // to the new database.
            if (e.PropertyName == PropertyHelper.ExtractPropertyName(() => m_library.application))
            {
                followApplication(m_library.application);
                Clear();
                foreach (var item in CreateExternDataList(m_library))
                {
                    Add(item);
                }
            }
        }

        private void OnLibraryNotified(object sender, NotifyCollectionItemChangedEventArgs e)
        {
            var data = (GlobalData)e.item;
            if (e.PropertyName == PropertyHelper.ExtractPropertyName(() => data.access))
            {
                // Becoming public adds an entry without checking for an existing one for the same
                // data.
                if (data.access == Access.PUBLIC)
                {
                    Add(CreateExternData(m_library, data));
                }
                else
                {
                    var ext = this.FirstOrDefault(o => Equals(o.original, data));
                    if (ext != null)
                        Remove(ext);
                }
            }
        }

        /// <summary>
        /// Public data of a library with no application or database gives an empty list, not an
        /// error.
        /// </summary>
        static IList<ExternData> CreateExternDataList(VALLibrary library)
        {
            if (library == null)
                throw new ArgumentNullException("dont_invoke_this_method_from_null_interpreter");
            return GetPublicData(library).Select(o => CreateExternData(library, o)).ToList();
        }

        private static IEnumerable<GlobalData> GetPublicData(VALLibrary library)
        {
            if (library == null)
                throw new ArgumentNullException("library_cant_be_null");
            return library.application != null && library.application.database != null ? FilterPublic(library.application.database) : new GlobalData[0];
        }

        private static IEnumerable<GlobalData> FilterPublic(IEnumerable<GlobalData> items)
        {
            return items.Where(o => o.access == Access.PUBLIC);
        }

        private void db_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Move)
                return;
            var newItems = e.NewItems;
            if (newItems != null)
            {
                foreach (var o in FilterPublic(newItems.Cast<GlobalData>()))
                {
                    Add(CreateExternData(m_library, o));
                }
            }

            var oldItems = e.OldItems;
            if (oldItems != null)
            {
                foreach (var o in FilterPublic(oldItems.Cast<GlobalData>()))
                {
                    var ext = this.FirstOrDefault(q => Equals(q.original, o));
                    if (ext != null)
                        Remove(ext);
                }
            }

            // A Reset carries no item lists, so the list is rebuilt from the sender, which must
            // enumerate GlobalData.
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                Clear();
                foreach (var o in FilterPublic(((IEnumerable)sender).Cast<GlobalData>()))
                {
                    Add(CreateExternData(m_library, o));
                }
            }
        }

        /// <summary>
        /// The item is read before the base removal, and its values are destroyed only after the
        /// change notification has gone out.
        /// </summary>
        protected override void RemoveItem(int x_index)
        {
            ExternData removed = this[x_index];
            base.RemoveItem(x_index);
            DestroyValues(removed);
        }

        protected override void SetItem(int x_index, ExternData x_item)
        {
            ExternData replaced = this[x_index];
            base.SetItem(x_index, x_item);
            DestroyValues(replaced);
        }

        /// <summary>
        /// Copied first because the base clear empties the list, yet every old entry still needs
        /// its values destroyed.
        /// </summary>
        protected override void ClearItems()
        {
            var copy = new ExternData[Count];
            CopyTo(copy, 0);
            base.ClearItems();
            foreach (ExternData o in copy)
            {
                DestroyValues(o);
            }
        }

        private static ExternData CreateExternData(VALLibrary library, GlobalData data)
        {
            return new ExternData(library, data);
        }

        private static void DestroyValues(ExternData data)
        {
            // Copied to an array because each destroyed value removes itself from the live
            // collection during the loop.
            var values = data.values.ToArray();
            foreach (var value in values)
            {
                value.Destroy();
            }
        }
    }
}
