using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;
using Zenrolia.Robotics.Language.Serialization;

namespace Zenrolia.Robotics.Language
{
    /// <summary>
    /// A library an application uses: another application, named in this one, whose public
    /// variables the application sees. The library's application is loaded through the factory of
    /// the application that holds the library, when first asked for.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("Name = {name}, Path = {path}")]
    public class VALLibrary : INotifyPropertyChanged, IFormattable
    {
        private string m_name;
        private readonly ILibraryNodePath m_path;
        private bool m_readOnly;
        private bool m_require;
        private bool m_autoLoad = true;
        private string m_version;

        [NonSerialized]
        private VALLibraryCollection m_libraries;

        /// <summary>
        /// Held weakly, so a library does not keep its application loaded.
        /// </summary>
        [NonSerialized]
        private WeakReference m_refApplication;

        [NonSerialized]
        private ExternDataCollection m_externDatas;

        public event PropertyChangedEventHandler PropertyChanged;

        public VALLibrary(string name, ILibraryNodePath path, bool readOnly)
        {
            m_name = name ?? throw new ArgumentNullException(nameof(name));
            m_path = path ?? throw new ArgumentNullException(nameof(path));
            m_readOnly = readOnly;
        }

        /// <summary>
        /// Gets or sets the name under which the application uses the library.
        /// </summary>
        public string name
        {
            get => m_name;
            set => setField(ref m_name, value ?? throw new ArgumentNullException(nameof(value)), nameof(name));
        }

        /// <summary>
        /// Gets the path of the library's application.
        /// </summary>
        public ILibraryNodePath path => m_path;

        /// <summary>
        /// Gets or sets whether the application may not change the library.
        /// </summary>
        public bool readOnly
        {
            get => m_readOnly;
            set => setField(ref m_readOnly, value, nameof(readOnly));
        }

        /// <summary>
        /// Gets or sets whether the application needs the library to run.
        /// </summary>
        public bool require
        {
            get => m_require;
            set => setField(ref m_require, value, nameof(require));
        }

        /// <summary>
        /// Gets or sets whether the library is loaded with the application, rather than by the
        /// programs.
        /// </summary>
        public bool autoLoad
        {
            get => m_autoLoad;
            set => setField(ref m_autoLoad, value, nameof(autoLoad));
        }

        /// <summary>
        /// Gets or sets the version of the library the application asks for; null for any.
        /// </summary>
        public string version
        {
            get => m_version;
            set => setField(ref m_version, value, nameof(version));
        }

        /// <summary>
        /// Gets the collection, and through it the application, that holds this library.
        /// </summary>
        internal VALLibraryCollection libraries
        {
            get => m_libraries;
            set
            {
                if (ReferenceEquals(m_libraries, value))
                    return;
                m_libraries = value;
                // Another owner may resolve the path to another application.
                setApplication(null);
            }
        }

        /// <summary>
        /// Gets the library's application, loading it if needed; null when it cannot be loaded.
        /// </summary>
        public VALApplication application
        {
            get
            {
                tryGetApplication(out VALApplication application);
                return application;
            }
        }

        /// <summary>
        /// Gets the library's application, loading it through the factory of the application
        /// that holds this library.
        /// </summary>
        public bool tryGetApplication(out VALApplication x_application)
        {
            x_application = (VALApplication)m_refApplication?.Target;
            if (x_application != null && !x_application.isDisposed)
                return true;

            x_application = null;
            VALApplicationFactory factory = m_libraries?.Application?.applicationFactory;
            if (factory != null && factory.TryGetApplication(m_path.logicalPath, out x_application, false))
                setApplication(x_application);
            else if (m_refApplication?.Target != null)
                setApplication(null);

            return x_application != null;
        }

        private void setApplication(VALApplication x_application)
        {
            if (ReferenceEquals(m_refApplication?.Target, x_application))
                return;
            m_refApplication = x_application == null ? null : new WeakReference(x_application);
            onPropertyChanged(nameof(application));
        }

        /// <summary>
        /// The public variables of the library's application, as the application sees them.
        /// </summary>
        private ExternDataCollection externDatas => m_externDatas ?? (m_externDatas = new ExternDataCollection(this));

        /// <summary>
        /// Gets the public variable of the library with the given name.
        /// </summary>
        public bool TryGetData(string x_name, out ExternData x_data)
        {
            if (x_name == null)
                throw new ArgumentNullException(nameof(x_name));
            x_data = externDatas.FirstOrDefault(data => data.original.name == x_name);
            return x_data != null;
        }

        /// <summary>
        /// Determines whether the library has a public variable with the given name.
        /// </summary>
        public bool ContainsData(string x_name) => TryGetData(x_name, out _);

        /// <summary>
        /// Adds the Library element of this library to the Libraries element of the context, in
        /// its namespace. Format 0 has no version.
        /// </summary>
        public void save(LibrarySaveContext x_context)
        {
            if (x_context == null)
                throw new ArgumentNullException(nameof(x_context));

            XNamespace ns = x_context.element.Name.Namespace;
            var element = new XElement(ns + "Library",
                                       new XAttribute("name", m_name),
                                       new XAttribute("filename", m_path.path),
                                       new XAttribute("readOnly", m_readOnly));
            if (x_context.format != ApplicationFormat.VERSION0 && m_version != null)
                element.Add(new XAttribute("version", m_version));

            x_context.element.Add(element);
        }

        /// <summary>
        /// Double dispatch over library kinds.
        /// </summary>
        public virtual void accept(IVALLibraryVisitor x_visitor)
        {
            if (x_visitor == null)
                throw new ArgumentNullException(nameof(x_visitor));
            x_visitor.visit(this);
        }

        /// <summary>
        /// Formats the library with <see cref="VALLibraryFormatInfo"/> specifiers.
        /// </summary>
        public string ToString(string format, IFormatProvider formatProvider)
            => VALLibraryFormatInfo.TranslateFormat(this, format, VALLibraryFormatInfo.getInstance(formatProvider));

        public override string ToString() => ToString(null, null);

        private void setField<T>(ref T x_field, T x_value, string x_propertyName)
        {
            if (Equals(x_field, x_value))
                return;
            x_field = x_value;
            onPropertyChanged(x_propertyName);
        }

        protected virtual void onPropertyChanged(string x_propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(x_propertyName));
        }
    }
}
