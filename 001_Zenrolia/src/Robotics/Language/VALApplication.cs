/*
 * Keeps a robot controller application in memory and moves it to and from its XML description in
 * three format versions. load builds an instance, runs the deserializer for the builder's format,
 * then calls initialize, which subscribes to the collections that deserializer created. From then
 * on, edits set the modified flag, and new names, types and libraries are checked for clashes and
 * circular references. Saving goes back out through serializeV0, serializeV1 or serializeV2. Only
 * a save to the application's own path clears modified and adopts the new save context. Dispose
 * removes what initialize subscribed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using DynamicData;
using DynamicData.Binding;
using Splat;
using Zenrolia.Collections;
using Zenrolia.Diagnostics;
using Zenrolia.IO;
using Zenrolia.IO.Path;
using Zenrolia.Logger;
using Zenrolia.Robotics.Controller;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;
using Zenrolia.Robotics.Properties;

namespace Zenrolia.Robotics.Language
{
    /// <summary>
    ///     Represent a VAL3 application.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("FullPath = {path.logicalFullPath}")]
    public class VALApplication : IDisposable, INotifyPropertyChanged
    {
        #region champs

        /// <summary>
        ///     Extension of the application description file.
        /// </summary>
        public const string vapExtension = ".vap";

        /// <summary>
        ///     Extension of the data file.
        /// </summary>
        public const string vdbExtension = ".dat";

        /// <summary>
        ///     Weak reference of the factory that creates objects of type <see cref="VALApplication" />.
        /// </summary>
        private WeakReference m_refApplicationFactory;

        /// <summary>
        ///     Struct containing informations concerning the format of the application.
        /// </summary>
        [NonSerialized]
        private ApplicationSaveContext m_context;

        /// <summary>
        ///     State of this application.
        /// </summary>
        [NonSerialized]
        private ProgramState m_state;

        /// <summary>
        ///     Path of the zipped application.
        /// </summary>
        private readonly ReadOnlyNodePath m_path;

        /// <summary>
        ///     Modified state of this application.
        /// </summary>
        private bool m_modified;

        /// <summary>
        ///     Collection containing types of the application. we must save the list of structs.
        /// </summary>
        private TypeCollection m_types;

        /// <summary>
        ///     Collection containing datas of the application.
        /// </summary>
        private Database m_database;

        ///     PROPERTIES OF A VAL3 APPLICATION

        /// <summary>
        ///     Collection of programs of the application.
        /// </summary>
        private ValProgramContainerCollection m_containers;

        /// <summary>
        ///     Collection containing all dependancies of this application.
        /// </summary>
        private VALLibraryCollection m_libraries;

        /// <summary>
        ///     Container of all properties in a VAL3 application.
        /// </summary>
        private VALApplicationProperties m_properties;

        /// <summary>
        ///     State False : IDisposable No Called, State True : IDisposable Already Called.
        /// </summary>
        private bool m_disposed;

        /// <summary>
        ///     Store itself has informations for VALApplication Dispose when an unhandled exception
        ///     has occured or no.
        /// </summary>
        private IDisposable m_disposable;

        #endregion

        #region événements

        /// <summary>
        ///     Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region accesseurs

        /// <summary>
        ///     The VAL3 application format.
        /// </summary>
        /// <exception cref="InvalidOperationException">
        ///     The application format is not specified and is not available from its
        ///     associated robot controller.
        /// </exception>
        public ApplicationFormat format
        {
            get
            {
                // The save context wins when present; it is set by load or by a save to the
                // application's own path, and an instance from the internal constructor has none
                // yet.
                if (m_context is object && m_context != null)
                    return m_context.Format;
                // Without a context the format comes from the factory's controller, which must be
                // a ControllerFile; any other controller, or none, raises
                // InvalidOperationException.
                if (!(applicationFactory.Controller is ControllerFile controller))
                    throw new InvalidOperationException();
                return controller.compatibility.applicationFormat;
            }
        }

        /// <summary>
        ///     <para>
        ///         Get or set the character encoding of a VAL3 application.
        ///     </para>
        ///     <remarks>
        ///         Check the Internet Assigned Numbers Authority registry to see the values
        ///         returned by <seealso cref="System.Text.Encoding.WebName" />.
        ///     </remarks>
        /// </summary>
        /// <value>
        ///     An <see cref="Encoding" /> accepted by a WebName. The default value is Windows-1252.
        /// </value>
        public Encoding encoding
        {
            // Read straight from the save context with no fallback, unlike format, so it needs a
            // context assigned by load or by a save to the application's own path.
            get => m_context.Encoding;
        }

        /// <summary>
        ///     Get the properties of this application.
        /// </summary>
        public VALApplicationProperties properties
        {
            get
            {
                // Each guarded accessor throws RoboticsException once a failed load has set the
                // state to UNLOADED; types, state and path have no such guard and stay readable.
                AssertThatApplicationIsLoaded();
                return m_properties;
            }
        }

        /// <summary>
        ///     Get the database of this application.
        /// </summary>
        /// <returns>
        ///     A database containing variables of this application which can be <see langword="null" />
        ///     if the application doesn't contain variables.
        /// </returns>
        public Database database
        {
            get
            {
                AssertThatApplicationIsLoaded();
                return m_database;
            }
        }

        /// <summary>
        ///     Get the library collection of the application.
        /// </summary>
        /// <returns>
        ///     A library collection containing library objects of this application.
        /// </returns>
        public VALLibraryCollection libraries
        {
            get
            {
                AssertThatApplicationIsLoaded();
                return m_libraries;
            }
        }

        /// <summary>
        ///     Get the program collection of the application.
        /// </summary>
        /// <returns>
        ///     A program collection containing program objects of this application.
        /// </returns>
        public ValProgramContainerCollection containers
        {
            get
            {
                AssertThatApplicationIsLoaded();
                return m_containers;
            }
        }

        /// <summary>
        ///     Get the types of the application.
        /// </summary>
        public TypeCollection types
        {
            get => m_types;
        }

        /// <summary>
        ///     Represents the state of the application, on a disk or loaded in memory.
        ///     Set the value of this property, raise the event PropertyChanged and indicate
        ///     that this application has been modified.
        /// </summary>
        public ProgramState state
        {
            get => m_state;
            protected set
            {
                // Only a real change raises PropertyChanged; load and the deserializers write
                // m_state directly, so their transitions raise no event.
                if (m_state != value)
                {
                    // Set the value.
                    m_state = value;
                    onPropertyChanged(new PropertyChangedEventArgs(nameof(state)));
                }
            }
        }

        /// <summary>
        ///     Get the full path of this application.
        /// </summary>
        public ReadOnlyNodePath path
        {
            get => m_path;
        }

        /// <summary>
        ///     Set or get a value indicating whether the application has been modified.
        /// </summary>
        /// <value>
        ///     <see langword="true" /> if this application is modified,
        ///     <see langword="false" /> otherwise. The default value is <see langword="false" />.
        /// </value>
        public bool modified
        {
            get => m_modified;
            protected set
            {
                // Raises PropertyChanged only when the flag flips, so many edits in a row notify
                // once until a save clears it again.
                if (m_modified != value)
                {
                    // Set the value.
                    m_modified = value;
                    onPropertyChanged(new PropertyChangedEventArgs(nameof(modified)));
                }
            }
        }

        /// <summary>
        ///     Get the <see cref="VALApplicationFactory" /> that has created
        ///     this <see cref="VALApplication" />.
        /// </summary>
        public VALApplicationFactory applicationFactory
        {
            // Held through a WeakReference, so the application does not keep its factory alive;
            // this returns null if the factory was never assigned or has been collected, and
            // format and getValTypeNamed depend on it.
            get => (VALApplicationFactory) m_refApplicationFactory?.Target;
            internal set => m_refApplicationFactory = new WeakReference(value);
        }
        #endregion

        #region constructeurs/destructeur

        /// <summary>
        ///     This is an internal constructor.
        /// </summary>
        internal VALApplication(INodePath nodepath)
        {
            // A new application starts in NEW with no database and no save context; while it stays
            // NEW, its first serialization asks for its file with FileMode.CreateNew.
            m_state = ProgramState.NEW;
            m_path = new ReadOnlyNodePath(nodepath);
            m_types = new TypeCollection();
            // Default properties with no version, a stack size of 5000 and the millimeter flag
            // set; every deserializer replaces this object with the values read from the file.
            m_properties = new VALApplicationProperties(null, 5000L, true);
            m_containers = new ValProgramContainerCollection();
            m_libraries = new VALLibraryCollection();
            // A placeholder so Dispose can always call m_disposable.Dispose, even when initialize
            // never ran and no library subscription exists.
            m_disposable = Disposable.Empty;
        }

        /// <summary>
        ///     Constructor.
        /// </summary>
        /// <remarks>
        ///     Use for decrease the number of analysis done when an application is charging.
        /// </remarks>
        protected VALApplication(
            INodePath nodepath,
            IList<RoboticsType> types,
            Database database,
            IList<VALProgramContainer> containers,
            IList<VALLibrary> libraries) : this(nodepath)
        {
            if (types is null)
                throw new ArgumentNullException(nameof(types));
            if (containers is null)
                throw new ArgumentNullException(nameof(containers));
            if (libraries is null)
                throw new ArgumentNullException(nameof(libraries));

            // The empty collections made by the chained constructor are replaced here, before
            // initialize subscribes, so the handlers attach to the instances built from the
            // arguments.
            m_types = new TypeCollection(types);
            m_database = database ?? throw new ArgumentNullException(nameof(database));
            m_properties = new VALApplicationProperties(null, 5000L, true);
            m_containers = new ValProgramContainerCollection(containers);
            m_libraries = new VALLibraryCollection(libraries);

            // No deserializer runs on this path, so the state stays NEW and the first save will
            // create the file.
            initialize();
        }

        /// <summary>
        ///     Create a VAL3 application.
        /// </summary>
        /// <param name="x_path">The path where to save the new VAL3 application.</param>
        /// <param name="x_builder">An application builder.</param>
        /// <param name="x_template">
        ///     An existing VAL3 application to use for initialize properties, variables,
        ///     libraries and programs of this application.
        /// </param>
        public static void create(
            string x_path,
            ApplicationBuilder x_builder,
            VALApplication x_template)
        {
            if (x_builder is null)
                throw new ArgumentNullException(nameof(x_builder));
            if (x_template is null)
                throw new ArgumentNullException(nameof(x_template));

            // The caller's path string becomes a node path through the builder's factory resolver,
            // the same way load resolves its path.
            var location = new ReadOnlyNodePath(
                x_builder.applicationFactory.pathResolver.toNodePath(x_path));

            // The template is written to the new location with the builder's save context; no
            // instance for the new location is returned, and load gives one.
            VALLanguageHelper.saveAllAs(x_template, location, x_builder.saveContext, null, true);
        }

        #endregion

        #region méthodes

        /// <summary>
        ///     Load a VAL3 application.
        /// </summary>
        /// <remarks>
        ///     Application formats supported :
        ///     <list type="number">
        ///         <item> Version 0 : Compatible versions >= 5.03.x and version 5.02.00. </item>
        ///         <item> Version 1 : Compatible versions >= 5.03.x and version 5.04.00. </item>
        ///         <item> Version 2 : Compatible version > 5.04.0. </item>
        ///     </list>
        /// </remarks>
        /// <param name="path">
        ///     The full path or path with environment variables of the application to load.
        /// </param>
        /// <param name="builder">An application builder.</param>
        /// <returns>
        ///     A <see cref="VALApplication" /> corresponding to the loaded application.
        /// </returns>
        public static VALApplication load(string path, ApplicationBuilder builder)
        {
            if (builder is null)
                throw new ArgumentNullException(nameof(builder));

            // Get INodePath of the application.
            INodePath nodepath = builder.applicationFactory.pathResolver.toNodePath(path);

            // A .vbg extension, in any letter case, is refused with a logged error before any
            // instance is built, so no UNLOADED application exists for such a file.
            if (nodepath.extension.Equals(".vbg", StringComparison.InvariantCultureIgnoreCase))
            {
                string message = TranslationManager.Translate(
                    Resources.error_invalid_application, nodepath.logicalFullPath);

                LoggerHelper.log(SeverityType.ERROR, message);
                throw new RoboticsException(message);
            }

            // The instance exists before deserialization so the catch block can mark it UNLOADED;
            // on failure only the wrapped exception leaves, never the instance.
            VALApplication app = new VALApplication(nodepath);

            try
            {
                // Context and factory must be set before deserializing: format reads the context,
                // and the format 2 reader resolves application types through applicationFactory.
                app.m_context = builder.saveContext;
                app.applicationFactory = builder.applicationFactory;
                // The type set starts from the builder's types; deserializeV2 then appends the
                // application struct types it reads, and data and programs are read against this
                // set.
                app.m_types = new TypeCollection(builder.types);

                DateTime start = DateTime.Now;
                // Each format has its own reader, namespace and schema: VERSION0 reads nsVersion1,
                // VERSION1 reads nsVersion2 and VERSION2 reads nsVersion3; any other value throws
                // and ends in the catch below.
                switch (builder.saveContext.Format)
                {
                    case ApplicationFormat.VERSION0:
                        app.deserializeV0(builder);
                        break;
                    case ApplicationFormat.VERSION1:
                        app.deserializeV1(builder);
                        break;
                    case ApplicationFormat.VERSION2:
                        app.deserializeV2(builder);
                        break;

                    default:
                        throw new InvalidOperationException();
                }

                // The elapsed time covers the deserializer only, not initialize.
                Zenrolia.Diagnostics.EnableTraceExtension.Trace().Trace(
                    "Melletor.Robotics", string.Format(
                        Resources.trace_time_load_variable, app.path.fullPath,
                                                          DateTime.Now - start));

                // Must follow deserialization, because the readers replace m_properties,
                // m_libraries, m_containers and m_database; subscribing earlier would attach the
                // handlers to discarded objects. It runs only on success, so a failed load leaves
                // no subscriptions.
                app.initialize();
            }
            catch (Exception e)
            {
                LoggerHelper.log(
                    SeverityType.ERROR, e.Message + " " + Resources.exception_occurred + ". "
                                                            + path
                                                            + Resources.application_is_unloaded);
                // Set on the field rather than the state property, so no PropertyChanged is
                // raised; from now on the guarded accessors reject this instance.
                app.m_state = ProgramState.UNLOADED;

                // Every failure reaches the caller wrapped in a new RoboticsException with the
                // original as inner exception, including the RoboticsException already thrown by
                // handleAppDeserializationFailed.
                throw new RoboticsException(
                    TranslationManager.Translate(Resources.error_load_application, path), e);
            }

            return app;
        }

        private void initialize()
        {
            // Warning: don't change order instructions.
            m_types.CollectionChanged += types_CollectionChanged;
            m_types.adding += types_Adding;
            // An application without variables has a null database, so the variable name and type
            // checks are only wired up when one exists.
            if (m_database != null)
            {
                // Sets the owner here as well as in the deserializers, which also covers a
                // database passed to the protected constructor.
                m_database.application = this;
                // These handlers throw to refuse a rename or a new variable whose name clashes or
                // whose type the application does not hold.
                m_database.itemChanging += table_ItemChanging;
                m_database.dataAdding += data_Adding;
            }

            m_containers.Application = this;
            m_containers.CollectionChanged += containers_CollectionChanged;

            m_properties.PropertyChanged += properties_PropertyChanged;

            m_libraries.Application = this;
            m_libraries.CollectionChanged += libraries_CollectionChanged;

            // One subscription watches four library properties. The change set of m_libraries
            // also covers libraries added later, each readOnly, require, version or name change
            // emits the library, and libraries_Changed receives it. The handle replaces
            // Disposable.Empty so Dispose can end all four together.
            m_disposable = Observable.Merge(
                                         m_libraries.ToObservableChangeSet()
                                                    .WhenAnyPropertyChanged(nameof(VALLibrary.readOnly)),
                                         m_libraries.ToObservableChangeSet()
                                                    .WhenAnyPropertyChanged(nameof(VALLibrary.require)),
                                         m_libraries.ToObservableChangeSet()
                                                    .WhenAnyPropertyChanged(nameof(VALLibrary.version)),
                                         m_libraries.ToObservableChangeSet()
                                                    .WhenAnyPropertyChanged(nameof(VALLibrary.name)))
                                     .Subscribe(libraries_Changed);
        }

        /// <summary>
        /// Get <see langword="true"/> if the VALApplication has been disposed, 
        /// otherwise <see langword="false"/>.
        /// </summary>
        public bool isDisposed
        {
            get { return m_disposed; }
        }

        #region IDisposable Membres

        /// <summary>
        /// On the finalizer path only the disposed flag is set; the handlers to remove live in
        /// other managed objects that may already have been finalized.
        /// </summary>
        ~VALApplication()
        {
            Dispose(false);
        }

        /// <summary>
        /// Dispose the current <see cref="VALApplication"/>. Check to see if Dispose has already 
        /// been called.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            // After a manual dispose nothing is left for the finalizer, so it is suppressed.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose the current <see cref="VALApplication"/>. And all disposable containers.
        /// </summary>
        /// <param name="x_disposing">
        /// <see langword="true"/> manual dispose, <see langword="false"/> by garbage collector.
        /// </param>
        protected virtual void Dispose(bool x_disposing)
        {
            //Check to see if Dispose has already been called.
            if (!m_disposed)
            {
                //If disposing equals true (manual dispose), dispose all 
                //IDisposable containers implemented in the current object.
                if (x_disposing)
                {
                    // Unsubscribe from aggregate changed event.
                    m_types.CollectionChanged -= types_CollectionChanged;
                    m_types.adding -= types_Adding;

                    // The database is unsubscribed and also disposed here, so it must not be used
                    // through this application afterwards.
                    if (m_database != null)
                    {
                        // Unsubscribe from aggregate changed event.
                        m_database.itemChanging -= table_ItemChanging;
                        m_database.dataAdding -= data_Adding;
                        m_database.Dispose();
                    }

                    // Unsubscribe from the program collection changes.
                    m_containers.CollectionChanged -= containers_CollectionChanged;

                    // Unsubscribe from the properties changes.
                    m_properties.PropertyChanged -= properties_PropertyChanged;

                    m_libraries.CollectionChanged -= libraries_CollectionChanged;

                    // Ends the merged library subscription from initialize; if initialize never
                    // ran, this is Disposable.Empty and does nothing.
                    m_disposable.Dispose();
                }

                // Tell above that object as been disposed.
                m_disposed = true;
            }
        }
        #endregion

        /// <summary>
        /// Occurs when a property of a <see cref="VALApplicationProperties"/> changes.
        /// </summary>
        private void properties_PropertyChanged(
            object sender, PropertyChangedEventArgs e)
        {
            // Any property change on the application properties marks the application modified,
            // through the overridable hook.
            onPropertiesChanged(e);
        }

        /// <summary>
        /// Occurs when types of the <see cref="VALApplication"/> change.
        /// </summary>
        private void types_CollectionChanged(
            object sender, NotifyCollectionChangedEventArgs e)
        {
            // Every handled case marks the application modified. Added and replacing types were
            // checked by types_Adding before they entered; Reset checks application struct types
            // for circular references, so a throw leaves the flag as it was; Remove deletes
            // whatever depended on the removed type. Move is not handled.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    modified = true;
                    break;
                case NotifyCollectionChangedAction.Remove:
                    // Only OldItems[0] is processed, so each removal event is handled as a single
                    // type.
                    types_RemoveType((RoboticsType) e.OldItems[0]);
                    modified = true;
                    break;
                case NotifyCollectionChangedAction.Replace:
                    modified = true;
                    break;
                case NotifyCollectionChangedAction.Reset:

                    // A Reset event carries no items, so the whole collection, taken from the
                    // sender, is checked again.
                    foreach (ApplicationStructType t in ((IList<RoboticsType>) sender)
                                                       .OfType<ApplicationStructType>())
                        types_AddAppStructType(t);

                    modified = true;
                    break;
            }
        }

        /// <summary>
        /// Occurs before a type enters the types of the application; a refused type does not
        /// enter.
        /// </summary>
        private void types_Adding(RoboticsType x_type)
        {
            if (x_type is ApplicationStructType appStructType)
                types_AddAppStructType(appStructType);
        }

        /// <summary>
        /// Check new types in the application, raises an exception if a recursivity error is 
        /// detected.
        /// </summary>
        /// <exception cref="NotSupportedException">
        /// When the specified program is already in this application, or included in this 
        /// application (Recursive reference).
        /// </exception>
        private void types_AddAppStructType(ApplicationStructType x_appStructType)
        {
            // Get logical full path of the specified type.
            string logicalFullPath = VALLanguageHelper.getLogicalFullPath(path, x_appStructType.path);

            // Verify if this application is already contained in dependencies of
            // the specified application.
            if (VALLanguageHelper.hasReferenceRecursivity(this, logicalFullPath))
                throw new NotSupportedException(Resources.error_new_type);
        }

        /// <summary>
        /// Check new library in the application, raises an exception if a recursivity error is 
        /// detected.
        /// </summary>
        /// <exception cref="NotSupportedException">
        /// When the specified library is already in this application, or included in this 
        /// application (Recursive reference).
        /// </exception>
        internal void library_AddLibrary(VALLibrary x_library)
        {
            // Get logical full path of the specified application.
            string logicalFullPath = x_library.path.logicalPath;

            // Verify if this application is already contained in dependencies of
            // the specified application.
            if (VALLanguageHelper.hasReferenceRecursivity(this, logicalFullPath))
                throw new NotSupportedException(Resources.exception_lib_load_rec);
        }

        /// <summary>
        /// Occurs when a data is added to the database.
        /// </summary>
        private void data_Adding(object sender, DataAddingEventArgs e)
        {
            // The name is checked first, so a clash with a type name or an enum constant is
            // reported before an unknown type.
            string name = e.name;
            ensureUniqueVariableName(name);
            // A variable may only use a type that this application holds; otherwise the add is
            // refused with a message naming the variable, the type and the application.
            if (!types.Contains(e.type))
                throw new NotSupportedException(TranslationManager.Translate(
                                                    Resources.error_variable_type_in_program,
                                                    e.name, Environment.NewLine, e.type.Name,
                                                    path.fileNameWithoutExtension));
        }

        /// <summary>
        /// Raises an exception if there is a variable in the application that already
        /// have the same name.
        /// </summary>
        private void ensureUniqueVariableName(string x_name)
        {
            // Three kinds of clash are refused: the name of a type in the application, a constant
            // of any enum type, and the two reserved words tested in findInEnum. Each throws
            // VariableNameAlreadyExistsException with its own message.
            bool x_contains = types.Contains(x_name);
            if (x_contains)
                throw new VariableNameAlreadyExistsException(
                    TranslationManager.Translate(Resources.existing_type, x_name));

            if (findInEnum(x_name))
                throw new VariableNameAlreadyExistsException(
                    TranslationManager.Translate(Resources.error_match_variable_enum, x_name));
        }

        // Find a named value in enums.
        private bool findInEnum(string x_name)
        {
            // True when any enum constant equals the name by ordinal comparison, or the name is
            // undefined or label; with an enum holding RED and GREEN, red returns false and RED
            // returns true.
            return types.OfType<EnumType>().Any(i => i.Constants.Contains(x_name, StringComparer.Ordinal))
                | x_name == "undefined" || x_name == "label";
        }

        /// <summary>
        /// Occurs when the properties of the variable collection has changed.
        /// </summary>
        private void table_ItemChanging(
            object sender, NotifyCollectionItemChangingEventArgs e)
        {
            // Only renames are checked, and other property changes on a variable pass through; the
            // candidate is the newValue carried by the change information.
            if (e.PropertyName == nameof(GlobalData.name))
            {
                // The information is cast without a check, so a Name change must arrive with
                // PropertyChanging2EventArgs.
                var info = (PropertyChanging2EventArgs) e.information;
                ensureUniqueVariableName((string) info.newValue);
            }
        }

        /// <summary>
        /// Occurs when the collection of libraries of this 
        /// <see cref="VALApplication"/> has changed.
        /// </summary>
        private void libraries_CollectionChanged(
            object sender, NotifyCollectionChangedEventArgs e)
        {
            onLibraryCollectionChanged(e);
        }

        /// <summary>
        /// Occurs when a property of one of the <see cref="VALLibrary"/> changes.
        /// </summary>
        private void libraries_Changed(VALLibrary library)
        {
            // Fires for readOnly, require, version and name changes on any library, through the
            // merged subscription built in initialize.
            modified = true;
        }

        /// <summary>
        /// Occurs when the properties of the <see cref="VALApplication"/> has changed.
        /// </summary>
        protected virtual void onPropertiesChanged(PropertyChangedEventArgs x_e)
        {
            modified = true;
        }

        /// <summary>
        /// Occurs when the <see cref="ObservableCollection{T}"/> containing all
        /// <see cref="VALLibrary"/>s of this application are changing.
        /// </summary>
        protected virtual void onLibraryCollectionChanged(NotifyCollectionChangedEventArgs x_e)
        {
            // Added or replacing libraries were checked for circular references by the collection
            // before they entered, so a refused one changes nothing; a Reset is checked here,
            // before the flag is set, and a removal needs no check.
            switch (x_e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // A new version of the specified library is added to the application and we do
                    // not mind, because the version works with this application.
                    modified = true;
                    break;
                case NotifyCollectionChangedAction.Remove:
                    // A library is removed to the application and we do not mind.
                    modified = true;
                    break;
                case NotifyCollectionChangedAction.Replace:
                    // A new version of the specified library is added to the application and we do
                    // not mind, because the version works with this application.
                    modified = true;
                    break;
                case NotifyCollectionChangedAction.Reset:

                    // A Reset event carries no items, so every library now in the collection is
                    // checked again.
                    foreach (VALLibrary lib in m_libraries)
                        library_AddLibrary(lib);

                    modified = true;
                    break;
            }
        }

        /// <summary>
        /// Occurs when the <see cref="ObservableCollection{T}"/> containing all
        /// <see cref="VALProgramContainer"/>s of this application are changing.
        /// </summary>
        private void containers_CollectionChanged(
            object sender, NotifyCollectionChangedEventArgs e)
        {
            onProgramContainerCollectionChanged(e);
        }

        /// <summary>
        /// Occurs when the <see cref="ObservableCollection{T}"/> containing all
        /// <see cref="VALProgramContainer"/> of this application are changing.
        /// </summary>
        protected virtual void onProgramContainerCollectionChanged(
            NotifyCollectionChangedEventArgs x_e)
        {
            switch (x_e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                {
                    // A new container has no file yet, so SaveAll writes it.
                    foreach (VALProgramContainer container in x_e.NewItems)
                        container.IsModified = true;
                    modified = true;
                    break;
                }
                case NotifyCollectionChangedAction.Remove:
                    modified = true;
                    break;
                // A replacement that keeps the same full path, compared ignoring letter case, does
                // not count as a change: swapping App\Main.pgx for app\main.pgx leaves modified as
                // it was.
                case NotifyCollectionChangedAction.Replace:
                {
                    // The application is modified only if the path of the program changes.
                    VALProgramContainer oldProgram = (VALProgramContainer) x_e.OldItems[0];
                    VALProgramContainer newProgram = (VALProgramContainer) x_e.NewItems[0];
                    newProgram.IsModified = true;

                    if (!string.Equals(oldProgram.FullPath, newProgram.FullPath,
                                       StringComparison.OrdinalIgnoreCase))
                        modified = true;

                    break;
                }
                case NotifyCollectionChangedAction.Reset:

                    // Set that the zip file need save to true.
                    modified = true;
                    break;
                // The serializers write programs sorted by full path, so reordering changes
                // nothing on disk and modified is left alone.
                case NotifyCollectionChangedAction.Move:
                    // Switch the program in the application position.
                    // The zip application doesn't modified.
                    break;
            }
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        /// <param name="x_e">
        /// A <see cref="PropertyChangedEventArgs"/> that contains the event data.
        /// </param>
        /// <seealso cref="PropertyChanged"/>
        protected virtual void onPropertyChanged(PropertyChangedEventArgs x_e)
        {
            PropertyChanged?.Invoke(this, x_e);
        }
        #endregion


        #region Save methods

        /// <summary>
        /// Save the <see cref="VALApplication"/> to the specified path with the specified
        /// save context.
        /// </summary>
        /// <exception cref="NotSupportedException">
        /// If <see cref="VALApplication.state"/> is equal to <see cref="ProgramState.UNLOADED"/>.
        /// </exception>
        internal void SaveAs(ReadOnlyNodePath x_path, ApplicationSaveContext x_context)
        {
            // SaveAs names the variable file after the target file, so the written description
            // points at its own data file rather than the database's current one.
            save(x_path, x_context, true);
        }

        /// <summary>
        /// Writes the description file, with its libraries, at the given path, named after it
        /// and pointing at a data file of the same name; the libraries keep their paths, so
        /// relative ones must be copied beside it.
        /// </summary>
        internal void SaveLibrariesAs(ReadOnlyNodePath x_path, ApplicationSaveContext x_context)
        {
            SaveAs(x_path, x_context);
        }

        private void save(
            ReadOnlyNodePath x_path, ApplicationSaveContext x_context,
            bool dataFileInApplication)
        {
            // An application whose load failed must not overwrite files, so an UNLOADED
            // application refuses every save with NotSupportedException.
            if (m_state == ProgramState.UNLOADED)
                throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture,
                                                              Resources.not_supported_state,
                                                              m_path.fileNameWithoutExtension));

            // Create the directory if this directory doesn't exist.
            if (!x_path.node.directoryExist(x_path.directoryName))
                x_path.node.createDirectory(x_path.directoryName);

            // The file is written in the format of the given context, which may differ from the
            // current one. Only when the target equals the application's own path does the method
            // then clear modified, adopt the context and move a NEW application to LOADED. A save
            // elsewhere is a copy that leaves flag, context and state as they were.
            switch (x_context.Format)
            {
                case ApplicationFormat.VERSION0:
                    serializeV0(x_path, x_context, dataFileInApplication);
                    break;

                case ApplicationFormat.VERSION1:
                    serializeV1(x_path, x_context, dataFileInApplication);
                    break;

                case ApplicationFormat.VERSION2:
                    serializeV2(x_path, x_context, dataFileInApplication);
                    break;

                default:
                    throw new NotSupportedException();
            }

            // The state of this application changes only after a save operation with the same path.
            if (m_path != x_path)
                return;

            // After a save operation, with the same path, clear the modified state.
            modified = false;

            // Change current context used for serialization
            m_context = x_context;

            // If the zip application is not loaded the state correspond
            // to <see cref="ProgramState.NEW"/>.
            if (state == ProgramState.NEW)
                state = ProgramState.LOADED;
        }

        /// <summary>
        /// Save the <see cref="VALApplication"/> as in the actual format, if the current application
        /// is <see cref="ProgramState.NEW"/> this function has the same effect as
        /// <see cref="SaveAs(ReadOnlyNodePath, ApplicationSaveContext)"/>.
        /// </summary>
        public void Save()
        {
            // Writes to the current path with the current context, and the VarFile entry keeps the
            // database's own file name; a NEW application becomes LOADED after this.
            save(m_path, m_context, false);
        }

        /// <summary>
        /// Save the <see cref="VALApplication"/> if it is modified, then its modified programs
        /// and its modified database.
        /// </summary>
        public void SaveAll()
        {
            // Only the application description is written here, and only when modified; programs
            // and the database are saved below, each according to its own modified flag.
            if (modified)
            {
                ReadOnlyNodePath path = m_path;
                ApplicationSaveContext context = m_context;
                bool dataFileInApplication = false;

                save(path, context, dataFileInApplication);
            }

            foreach (VALProgramContainer container in containers)
            {
                if (container.IsModified)
                    container.Save();
            }

            if (database != null && database.modified)
            {
                DataSerializationContext dataSerializationContext;
                // Data is written with the V0 data context for formats 0 and 1 and with the V2
                // context for format 2, the same pairing the deserializers use to read it.
                switch (m_context.Format)
                {
                    case ApplicationFormat.VERSION0:
                    case ApplicationFormat.VERSION1:
                        dataSerializationContext = new DataSerializationContextV0(
                            m_context.Encoding, m_types, this);
                        break;
                    case ApplicationFormat.VERSION2:
                        dataSerializationContext = new DataSerializationContextV2(
                            m_context.Encoding, m_types, this);
                        break;

                    default:
                        throw new NotSupportedException();
                }

                database.save(dataSerializationContext);
            }
        }
        #endregion

        #region Assert

        /// <summary>
        /// Assert that an application is loaded, and throw an exception if assert failed.
        /// </summary>
        /// <exception cref="RoboticsException">
        /// If <see cref="VALApplication.state"/> is equal to
        /// <see cref="ProgramState.UNLOADED"/>.
        /// </exception>
        private void AssertThatApplicationIsLoaded()
        {
            if (m_state == ProgramState.UNLOADED)
                throw new RoboticsException(
                    string.Format(CultureInfo.InvariantCulture,
                                  Resources.exception_not_supported_before_load,
                                  m_path.fileNameWithoutExtension));
        }
        #endregion


        /// <summary>
        ///     Remove the variables and the structure fields that use the specified type.
        /// </summary>
        private void types_RemoveType(RoboticsType x_type)
        {
            // Remove variables ?
            if (database is object && database != null)
            {
                // Matching variables are collected into a list before removal, so the database is
                // not changed while it is enumerated; every variable whose collection type is the
                // removed type goes.
                foreach (GlobalData data in database.Where(data => data.collection.type == x_type).ToList())
                    database.Remove(data);
            }
            
            // Struct fields of the removed type are gathered in a first pass and removed in a
            // second, so no struct's field collection changes during its own enumeration.
            List<TypeField> dependencies = new List<TypeField>(32);

            foreach (StructType structType in types.OfType<StructType>())
            {
                foreach (TypeField field in structType.fields)
                {
                    if (field.type != x_type)
                        continue;
                    dependencies.Add(field);
                }
            }

            // Each field is removed by name from the struct that owns it.
            foreach (TypeField field in dependencies)
                field.structType.fields.Remove(field.name);
        }

        /// <summary>
        ///     Log a warning for each application type, these types can't be saved in the
        ///     formats 0 and 1.
        /// </summary>
        private void logUnsavedApplicationTypes()
        {
            // Formats 0 and 1 have no element for types, so each application struct type is
            // reported as a warning and left out of the file.
            foreach (ApplicationStructType type in types.OfType<ApplicationStructType>().ToList())
                LoggerHelper.log(SeverityType.WARNING,
                                 TranslationManager.Translate(
                                     Resources.warning_application_type_not_saved, type.Name));
        }

        private void serializeV0(
            INodePath dataPath, ApplicationSaveContext save, bool x_dataFileInApplication)
        {
            logUnsavedApplicationTypes();

            // The Libraries element is placed in the document below, so whatever each library's
            // save adds to it through its context ends up in the written file.
            var librariesElement = new XElement(ZenroliaXmlConstants.nsVersion1 + "Libraries");

            // A version in the save context overwrites the application's own version before it is
            // written.
            if (save.Version != null)
                properties.version = save.Version;

            // Programs are listed sorted by full path, each as a path relative to the application
            // directory. The Variables element is left out when there is no database. The VarFile
            // name is derived from the target when writing into a new location, or taken from the
            // database file otherwise.
            var document =
                new XDocument(
                    new XDeclaration("1.0", save.Encoding.WebName, null),
                    new XElement(ZenroliaXmlConstants.nsVersion1 + "Application",
                                 new XElement(
                                     ZenroliaXmlConstants.nsVersion1 + "Properties",
                                     new XAttribute("version", properties.version),
                                     new XAttribute("stack_size", properties.stackSize),
                                     new XAttribute("millimeter_unit",
                                                    properties.millimeterUnit)
                                     ),
                                 new XElement(ZenroliaXmlConstants.nsVersion1 + "Programs",
                                              containers.OrderBy(i => i.FullPath).Select(i =>
                                                  new XElement(
                                                      ZenroliaXmlConstants.nsVersion1 + "Program",
                                                      new XAttribute("fileName",
                                                                     GetPathRelativeToApplicationPath
                                                                         (i.FullPath))))),
                                 database is null
                                     ? null
                                     : new XElement(
                                         ZenroliaXmlConstants.nsVersion1 + "Variables",
                                         new XElement(ZenroliaXmlConstants.nsVersion1 + "VarFile", new XAttribute(
                                                          "fileName",
                                                          x_dataFileInApplication
                                                              ? dataPath.fileNameWithoutExtension +
                                                                ".dat"
                                                              : database.path.fileName))),
                                 librariesElement
                                 )
                );

            // Each library receives the format and the shared Libraries element; this runs after
            // the document is built, and the document is written only once all libraries are done.
            foreach (VALLibrary values in libraries)
            {
                values.save(new LibrarySaveContext(save.Format, librariesElement));
            }

            // The XML declaration takes the encoding's WebName and the writer uses the same
            // encoding, so the declared and actual encodings agree.
            var settings = new XmlWriterSettings
                           {
                               Encoding = save.Encoding,
                               Indent = true,
                               CloseOutput = true
                           };
            // While the application is NEW, the stream is requested with FileMode.CreateNew, so an
            // existing file at the target makes the save fail; afterwards FileMode.Create replaces
            // the file. CloseOutput lets the writer close the stream when disposed.
            using (XmlWriter writer = XmlWriter.Create(
                dataPath.node.getStream(
                    dataPath.fullPath, m_state == ProgramState.NEW ? FileMode.CreateNew : FileMode.Create,
                    FileAccess.Write),
                settings))
            {
                document.Save(writer);
            }
        }

        /// <summary>
        ///     Get the specified path relative to the directory of the application.
        /// </summary>
        public string GetPathRelativeToApplicationPath(string fullPath)
        {
            if (fullPath == null)
                throw new ArgumentNullException(nameof(fullPath));
            // The application directory itself maps to an empty string.
            if (string.Equals(fullPath, m_path.directoryName, StringComparison.OrdinalIgnoreCase))
                return string.Empty;
            // Any other path must begin with the directory exactly as m_path holds it, letter case
            // included; otherwise ArgumentException is thrown.
            if (!fullPath.StartsWith(m_path.directoryName))
                throw new ArgumentException("Program not in the application path", nameof(fullPath));

            // The directory and the separator after it are cut off: directory D:\apps\cell and
            // path D:\apps\cell\main\main.pgx remove 13 characters and give main\main.pgx.
            return fullPath.Remove(0, m_path.directoryName.Length + 1);
        }
        
        /// <summary>
        /// Format 1 writes the same layout as format 0 under nsVersion2, again without application
        /// types and with backslash-relative program paths.
        /// </summary>
        private void serializeV1(
            INodePath dataPath, ApplicationSaveContext save, bool dataFileInApplication)
        {
            var librariesElement = new XElement(ZenroliaXmlConstants.nsVersion2 + "Libraries");

            logUnsavedApplicationTypes();

            if (save.Version != null)
                properties.version = save.Version;

            var document =
                new XDocument(
                    new XDeclaration("1.0", save.Encoding.WebName, null),
                    new XElement(ZenroliaXmlConstants.nsVersion2 + "Application",
                                 new XElement(
                                     ZenroliaXmlConstants.nsVersion2 + "Properties",
                                     new XAttribute("version", properties.version),
                                     new XAttribute("stack_size", properties.stackSize),
                                     new XAttribute("millimeter_unit",
                                                    properties.millimeterUnit)
                                     ),
                                 new XElement(ZenroliaXmlConstants.nsVersion2 + "Programs",
                                              containers.OrderBy(i => i.FullPath).Select(i =>
                                                  new XElement(
                                                      ZenroliaXmlConstants.nsVersion2 + "Program",
                                                      new XAttribute("fileName",
                                                                     GetPathRelativeToApplicationPath
                                                                         (i.FullPath))
                                                      )
                                                  )
                                              ),
                                 database is null
                                     ? null
                                     : new XElement(
                                         ZenroliaXmlConstants.nsVersion2 + "Variables",
                                         new XElement(ZenroliaXmlConstants.nsVersion2 + "VarFile", new XAttribute(
                                                          "fileName",
                                                          dataFileInApplication
                                                              ? dataPath.fileNameWithoutExtension +
                                                                ".dat"
                                                              : database.path.fileName))),
                                 librariesElement
                                 )
                );
                
            foreach (VALLibrary values in libraries)
            {
                values.save(new LibrarySaveContext(save.Format, librariesElement));
            }

            var settings = new XmlWriterSettings
                           {
                               Encoding = save.Encoding,
                               Indent = true,
                               CloseOutput = true
                           };

            using (XmlWriter writer = XmlWriter.Create(
                dataPath.node.getStream(
                    dataPath.fullPath,
                    m_state == ProgramState.NEW ? FileMode.CreateNew : FileMode.Create,
                    FileAccess.Write),
                settings
            ))
            {
                document.Save(writer);
            }
        }

        /// <summary>
        ///     Convert a full path in a path compatible for an entry in an
        ///     application file, with a forward slash only and the path relative
        ///     to the application directory.
        /// </summary>
        /// <param name="fullPath">The path to convert.
        /// </param>
        public string GetLinuxCompatibleApplicationRelativePath(string fullPath)
        {
            if (fullPath == null) throw new ArgumentNullException(nameof(fullPath));


            // Builds on GetPathRelativeToApplicationPath and turns backslashes into forward
            // slashes, so main\main.pgx becomes main/main.pgx.
            return GetPathRelativeToApplicationPath(fullPath).Replace('\\', '/');
        }

        /// <summary>
        /// Format 2 is the only writer that stores application types, and it writes program paths
        /// with forward slashes.
        /// </summary>
        private void serializeV2(
            INodePath dataPath, ApplicationSaveContext save, bool dataFileInApplication)
        {
            // Only application struct types are listed, each with its name and path; deserializeV2
            // resolves them back through getValTypeNamed.
            var types = this.types.OfType<ApplicationStructType>().ToList();

            var librariesElement = new XElement(ZenroliaXmlConstants.nsVersion3 + "Libraries");

            if (save.Version != null)
                properties.version = save.Version;

            var document =
                new XDocument(
                    new XDeclaration("1.0", save.Encoding.WebName, null),
                    new XElement(ZenroliaXmlConstants.nsVersion3 + "Application",
                                 new XElement(
                                     ZenroliaXmlConstants.nsVersion3 + "Properties",
                                     new XAttribute("version", properties.version),
                                     new XAttribute("stack_size", properties.stackSize),
                                     new XAttribute("millimeter_unit",
                                                    properties.millimeterUnit)
                                     ),
                                 new XElement(ZenroliaXmlConstants.nsVersion3 + "Programs",
                                              containers.OrderBy(i => i.FullPath).Select(i =>
                                                  new XElement(
                                                      ZenroliaXmlConstants.nsVersion3 + "Program",
                                                      new XAttribute("fileName",
                                                                     GetLinuxCompatibleApplicationRelativePath(
                                                                         i.FullPath)))
                                                  )
                                              ),
                                 database is null
                                     ? null
                                     : new XElement(
                                         ZenroliaXmlConstants.nsVersion3 + "Variables",
                                         new XElement(ZenroliaXmlConstants.nsVersion3 + "VarFile",
                                                      new XAttribute("fileName",
                                                                     dataFileInApplication
                                                                         ? dataPath.
                                                                                    fileNameWithoutExtension +
                                                                           ".dat"
                                                                         : database.path.fileName
                                                          ))),
                                 librariesElement,
                                 types.Count == 0
                                     ? null
                                     : new XElement(
                                         ZenroliaXmlConstants.nsVersion3 + "Types",
                                         types.Select(
                                             x => new XElement(ZenroliaXmlConstants.nsVersion3 + "VALType",
                                                               new XAttribute("name", x.Name),
                                                               new XAttribute("path", x.path)))
                                         )
                                 )
                );

            foreach (VALLibrary libraryValue in libraries)
                libraryValue.save(new LibrarySaveContext(save.Format, librariesElement));

            var settings = new XmlWriterSettings
                           {
                               Encoding = save.Encoding,
                               Indent = true,
                               CloseOutput = true
                           };
            using (XmlWriter writer = XmlWriter.Create(
                dataPath.node.getStream(
                    dataPath.fullPath,
                    m_state == ProgramState.NEW ? FileMode.CreateNew : FileMode.Create,
                    FileAccess.Write),
                settings))
            {
                document.Save(writer);
            }
        }

        /// <summary>
        /// Format 0 libraries need filename, name and readOnly attributes; a missing one makes
        /// .Value throw, which load reports as a load error. readOnly follows XML rules, so true,
        /// false, 1 and 0 are accepted.
        /// </summary>
        private static VALLibrary createLibraryV0(VALApplication application, XElement element)
        {
            ILibraryNodePath libraryPath = new LibraryNodePath(
                application.path, element.Attribute("filename").Value,
                ApplicationFormat.VERSION0, false);

            return new VALLibrary(element.Attribute("name").Value, libraryPath,
                                  XmlConvert.ToBoolean(element.Attribute("readOnly").Value));
        }

        private static VALLibrary createLibraryV1(VALApplication application, XElement element)
        {
            // version is optional in format 1; the string conversion gives null when the attribute
            // is absent.
            XAttribute version = element.Attribute("version");
            ILibraryNodePath libraryPath = new LibraryNodePath(
                application.path, element.Attribute("filename").Value,
                ApplicationFormat.VERSION1, false);

            return new VALLibrary2(element.Attribute("name").Value, libraryPath,
                                   XmlConvert.ToBoolean(element.Attribute("readOnly").Value),
                                   (string) version);
        }

        private static VALLibrary createLibraryV2(VALApplication application, XElement element)
        {
            XAttribute version = element.Attribute("version");
            XAttribute readOnly = element.Attribute("readOnly");
            ILibraryNodePath libraryPath = new LibraryNodePath(
                application.path, element.Attribute("filename").Value,
                ApplicationFormat.VERSION2, false);

            // A Library element without readOnly is treated as read-only, and one without version
            // gets a null version; an element holding only name and filename gives a read-only
            // library with no version.
            return new VALLibrary2(element.Attribute("name").Value, libraryPath,
                                   readOnly == null || XmlConvert.ToBoolean(readOnly.Value),
                                   version?.Value);
        }

        private void deserializeV0(ApplicationBuilder builder)
        {
            LanguageTrace.languageSource.TraceEvent(
                TraceEventType.Verbose, -1, "Start deserialize v0 of the application '{0}'.",
                path.fileNameWithoutExtension);

            // With a handler attached, schema errors go to XMLReader_ValidationEventHandler
            // instead of being thrown, so the whole document is read and every message is logged;
            // the handler marks the application UNLOADED, and the check after the using block acts
            // on that.
            var settings = new XmlReaderSettings();
            settings.CloseInput = true;
            settings.ValidationType = ValidationType.Schema;
            settings.Schemas = ZenroliaXmlConstants.schemaSetVersion1;
            settings.ValidationEventHandler += XMLReader_ValidationEventHandler;

            XDocument document;
            using (XmlReader reader = XmlReader.Create(m_path.node.getStream(m_path.fullPath, FileMode.Open, FileAccess.Read),
                                                       settings))
            {
                // Line info is kept so the failure log can point at a line and position.
                document = XDocument.Load(reader, LoadOptions.SetLineInfo);

                // Check if the root element is Application.
                if (document.Root.Name != ZenroliaXmlConstants.nsVersion1 + "Application")
                {
                    string exceptionMessage =
                        TranslationManager.Translate(
                            Resources.error_not_a_val3_application_file,
                            m_path.fileNameWithoutExtension, document.Root.Name);

                    LoggerHelper.log(SeverityType.ERROR, exceptionMessage, m_path.fullPath);

                    // A wrong root is recorded in the state rather than thrown inside the using
                    // block, so the reader is closed before handleAppDeserializationFailed throws.
                    m_state = ProgramState.UNLOADED;
                }
            }

            // Covers both a wrong root and any message raised by the validation handler.
            if (m_state == ProgramState.UNLOADED)
            {
                handleAppDeserializationFailed(document);
                return;
            }

            //--------------------------
            // Properties of the application
            //--------------------------
            XElement properties = document.Element(ZenroliaXmlConstants.nsVersion1 + "Application")
                                          .Element(ZenroliaXmlConstants.nsVersion1 + "Properties");
            // In formats 0 and 1 all three attributes are required. stack_size is parsed with the
            // invariant culture, and millimeter_unit with bool.Parse, which takes true or false in
            // any letter case but not 1 or 0.
            m_properties = new VALApplicationProperties(
                SrcVersion.Parse(properties.Attribute("version").Value),
                long.Parse(properties.Attribute("stack_size").Value,
                           CultureInfo.InvariantCulture),
                bool.Parse(properties.Attribute("millimeter_unit").Value)
            );

            //--------------------------
            // Select only libraries path and deserialize them.
            //--------------------------

            LanguageTrace.languageSource.TraceEvent(
                TraceEventType.Verbose, -1, "Load library collection");

            // The Libraries element is required in this format; the query stays lazy until ToList
            // below creates every library.
            IEnumerable<VALLibrary> libraries = document
                                               .Element(ZenroliaXmlConstants.nsVersion1 + "Application")
                                               .Element(ZenroliaXmlConstants.nsVersion1 + "Libraries")
                                               .Elements(ZenroliaXmlConstants.nsVersion1 + "Library")
                                               .Select(element => createLibraryV0(this, element));
            m_libraries = new VALLibraryCollection(libraries.ToList());
            // The owner is set right away, so the libraries know their application even before
            // initialize runs.
            m_libraries.Application = this;

            //--------------------------
            // Deserialize the database of application if the root element has variables child.
            //--------------------------

            LanguageTrace.languageSource.TraceEvent(
                TraceEventType.Verbose, -1, "Load application variables");

            var database = document.Root.Element(ZenroliaXmlConstants.nsVersion1 + "Variables");

            // A database is built only when Variables holds a VarFile; otherwise m_database stays
            // null and the application has no variables.
            if (database?.Element(ZenroliaXmlConstants.nsVersion1 +
                                  "VarFile") is XElement varFile)
            {
                // The data file name is relative to the application directory and is combined with
                // the node's own path formatter.
                string db = m_path.node.pathFormatter.combine(
                    m_path.directoryName, varFile.Attribute("fileName").Value);

                INodePath dbnp = builder.applicationFactory.pathResolver.toNodePath(db);

                var context = new DataDeserializationContextV0(
                    m_types, builder.controller, this, dbnp);
                
                // The owner is assigned before createDatas fills the database from the file.
                m_database = new Database(
                    builder.applicationFactory.pathResolver.toNodePath(db));
                m_database.application = this;
                
                m_database.createDatas(context);
            }

            //--------------------------
            // Deserialize programs.
            //--------------------------

            LanguageTrace.languageSource.TraceEvent(
                TraceEventType.Verbose, -1, "Load variables");

            // Formats 0 and 1 share the V0 program serializer, taken from the service locator.
            var serializer = FileApplicationFactory.programSerializer<IPgxSerializerV0>();

            // Program file names are relative to the application directory. The query is lazy, so
            // the programs are actually loaded inside setContainers, and a throw from any program
            // load fails the whole load.
            IEnumerable<VALProgramContainer> programs =
                document.Element(ZenroliaXmlConstants.nsVersion1 + "Application")
                        .Element(ZenroliaXmlConstants.nsVersion1 + "Programs")
                        .Elements(ZenroliaXmlConstants.nsVersion1 + "Program")
                        .Attributes("fileName")
                        .Select(f => serializer.Load(Path.Combine(m_path.directoryName, f.Value),
                                                     builder.types));

            setContainers(programs);

            // Program is loaded.
            m_state = ProgramState.LOADED;
        }


        /// <summary>
        /// Deserializes the format version 1 of the VAL application from the specified builder.
        /// </summary>
        /// <param name="builder">Defines context to the creation of the VAL application deserializing.</param>
        private void deserializeV1(ApplicationBuilder builder)
        {
            LanguageTrace.languageSource.TraceEvent(
                TraceEventType.Verbose, -1, "Start deserialize v1 of the application '{0}'.",
                path.fileNameWithoutExtension);

            // Same validation flow as format 0, against the second schema set.
            var settings = new XmlReaderSettings();
            settings.CloseInput = true;
            settings.ValidationType = ValidationType.Schema;
            settings.Schemas = ZenroliaXmlConstants.schemaSetVersion2;
            settings.ValidationEventHandler += XMLReader_ValidationEventHandler;

            XDocument document;
            using (XmlReader reader = XmlReader.Create(m_path.node.getStream(m_path.fullPath, FileMode.Open, FileAccess.Read),
                                                       settings))
            {
                document = XDocument.Load(reader, LoadOptions.SetLineInfo);

                // Check if the root element is Application.
                if (document.Root.Name != ZenroliaXmlConstants.nsVersion2 + "Application")
                {
                    string exceptionMessage =
                        TranslationManager.Translate(
                            Resources.error_not_a_val3_application_file,
                            m_path.fileNameWithoutExtension, document.Root.Name);

                    LoggerHelper.log(SeverityType.ERROR, exceptionMessage, m_path.fullPath);

                    m_state = ProgramState.UNLOADED;
                }
            }

            if (m_state == ProgramState.UNLOADED)
            {
                handleAppDeserializationFailed(document);
                return;
            }

            //--------------------------
            // Properties of the application
            //--------------------------
            XElement properties = document.Element(ZenroliaXmlConstants.nsVersion2 + "Application")
                                          .Element(ZenroliaXmlConstants.nsVersion2 + "Properties");

            // Parsed exactly as in format 0, with the same required attributes.
            m_properties = new VALApplicationProperties(
                SrcVersion.Parse(properties.Attribute("version").Value),
                long.Parse(properties.Attribute("stack_size").Value,
                           CultureInfo.InvariantCulture),
                bool.Parse(properties.Attribute("millimeter_unit").Value)
            );

            //--------------------------
            // Select only libraries path and deserialize them.
            //--------------------------

            IEnumerable<VALLibrary> libraries = document
                                               .Element(ZenroliaXmlConstants.nsVersion2 + "Application")
                                               .Element(ZenroliaXmlConstants.nsVersion2 + "Libraries")
                                               .Elements(ZenroliaXmlConstants.nsVersion2 + "Library")
                                               .Select(element => createLibraryV1(this, element));

            m_libraries = new VALLibraryCollection(libraries.ToList());
            m_libraries.Application = this;

            //--------------------------
            // Deserialize the database of application if the application has variables.
            //--------------------------

            LanguageTrace.languageSource.TraceEvent(
                TraceEventType.Verbose, -1, "Load application variables");

            var databaseElement = document.Root.Element(ZenroliaXmlConstants.nsVersion2 +
                                                        "Variables");

            // Variables and VarFile are both optional; a missing one leaves the application
            // without a database.
            XElement varFile = databaseElement?.Element(ZenroliaXmlConstants.nsVersion2 +
                                                           "VarFile");
            if (varFile != null)
            {
                string filePath = m_path.node.pathFormatter.combine(
                    m_path.directoryName, varFile.Attribute("fileName").Value);

                INodePath nodePath =
                    builder.applicationFactory.pathResolver.toNodePath(filePath);
                
                // Format 1 data is still read with the V0 data context, matching the context
                // SaveAll writes it with.
                var context = new DataDeserializationContextV0(
                    m_types, builder.controller, this, nodePath);
                
                m_database = new Database(nodePath);
                m_database.application = this;
                
                m_database.createDatas(context);
            }

            //--------------------------
            // Deserialize programs.
            //--------------------------

            LanguageTrace.languageSource.TraceEvent(
                TraceEventType.Verbose, -1, "Load variables");

            var serializer = FileApplicationFactory.programSerializer<IPgxSerializerV0>();

            IEnumerable<VALProgramContainer> programs =
                document.Element(ZenroliaXmlConstants.nsVersion2 + "Application")
                        .Element(ZenroliaXmlConstants.nsVersion2 + "Programs")
                        .Elements(ZenroliaXmlConstants.nsVersion2 + "Program")
                        .Attributes("fileName")
                        .Select(f => serializer.Load(Path.Combine(m_path.directoryName, f.Value),
                                                     builder.types));

            setContainers(programs);

            // Program is loaded.
            m_state = ProgramState.LOADED;
        }

        /// <summary>
        /// Deserializes the format version 2 of the VAL application from the specified builder.
        /// </summary>
        /// <param name="builder">Defines context to the creation of the VAL application deserializing.</param>
        private void deserializeV2(ApplicationBuilder builder)
        {
            LanguageTrace.languageSource.TraceEvent(
                TraceEventType.Verbose, -1, "Start deserialize v2 of the application '{0}'.",
                path.fileNameWithoutExtension);

            var settings = new XmlReaderSettings();
            settings.CloseInput = true;
            settings.ValidationType = ValidationType.Schema;
            settings.Schemas = ZenroliaXmlConstants.schemaSetVersion3;
            settings.ValidationEventHandler += XMLReader_ValidationEventHandler;

            XDocument document;
            using (XmlReader reader = XmlReader.Create(m_path.node.getStream(m_path.fullPath, FileMode.Open, FileAccess.Read),
                                                       settings))
            {
                document = XDocument.Load(reader, LoadOptions.SetLineInfo);

                // Check if the root element is Application.
                if (document.Root.Name != ZenroliaXmlConstants.nsVersion3 + "Application")
                {
                    string exceptionMessage =
                        TranslationManager.Translate(
                            Resources.error_not_a_val3_application_file,
                            m_path.fileNameWithoutExtension, document.Root.Name);

                    LoggerHelper.log(SeverityType.ERROR, exceptionMessage, m_path.fullPath);

                    m_state = ProgramState.UNLOADED;
                }
            }

            if (m_state == ProgramState.UNLOADED)
            {
                handleAppDeserializationFailed(document);
                return;
            }

            XElement application = document.Element(ZenroliaXmlConstants.nsVersion3 +
                                                    "Application");

            //--------------------------
            // Properties of the application
            //--------------------------
            XElement properties =
                application.Element(ZenroliaXmlConstants.nsVersion3 + "Properties");

            // Format 2 reads the attributes through explicit XAttribute conversions that follow
            // XML rules: millimeter_unit accepts true, false, 1 or 0, and a missing stack_size or
            // millimeter_unit throws.
            m_properties = new VALApplicationProperties(
                SrcVersion.Parse(((string) properties.Attribute("version"))),
                (long) properties.Attribute("stack_size"),
                (bool) properties.Attribute("millimeter_unit")
            );

            LanguageTrace.languageSource.TraceEvent(
                TraceEventType.Verbose, -1, "Load application type");

            //--------------------------
            // Resolve the types of the application.
            //--------------------------

            XElement typeElement =
                application.Element(ZenroliaXmlConstants.nsVersion3 + "Types");

            // Types is optional. Each VALType entry is resolved and appended to m_types before
            // data and programs are read with m_types, so both can use the application types.
            if (typeElement != null)
            {
                var appTypes =
                    typeElement.Elements(ZenroliaXmlConstants.nsVersion3 + "VALType")
                              .Select(binding =>
                                          getValTypeNamed((string) binding.Attribute("name"),
                                                          (string) binding.Attribute("path")));
                // initialize has not run yet, so these adds trigger no collection handler;
                // getValTypeNamed has already done the circular-reference check itself.
                foreach (RoboticsType appType in appTypes)
                    m_types.Add(appType);
            }

            //--------------------------
            // Select only libraries path and deserialize them.
            //--------------------------

            LanguageTrace.languageSource.TraceEvent(
                TraceEventType.Verbose, -1, "Load library collection");

            XElement librariesElement = application.Element(
                ZenroliaXmlConstants.nsVersion3 + "Libraries");

            IEnumerable<VALLibrary> libraries;
            // Unlike formats 0 and 1, a missing Libraries element is allowed and gives an empty
            // collection.
            if (librariesElement != null)
                libraries = librariesElement.Elements(ZenroliaXmlConstants.nsVersion3 + "Library")
                                            .Select(element => createLibraryV2(this, element));
            else
                libraries = new VALLibrary[0];

            m_libraries = new VALLibraryCollection(libraries.ToList());
            m_libraries.Application = this;

            //--------------------------
            // Deserialize the database of application if the application has variables.
            //--------------------------

            LanguageTrace.languageSource.TraceEvent(
                TraceEventType.Verbose, -1, "Load application variables");

            XElement varFile = document.Root.Element(ZenroliaXmlConstants.nsVersion3 + "Variables")
                                           ?.Element(ZenroliaXmlConstants.nsVersion3 + "VarFile");
            if (varFile != null)
            {
                // In format 2 the data file is resolved from the logical directory with the
                // logical formatter, then mapped to a node path by the factory's resolver.
                string filePath = NodePath.logicalFormatter.combine(
                    m_path.logicalDirectoryName, (string) varFile.Attribute("fileName"));

                INodePath nodePath =
                    builder.applicationFactory.pathResolver.toNodePath(filePath);
                
                var context = new DataDeserializationContextV2(
                    m_types, builder.controller, this, nodePath);
                
                m_database = new Database(nodePath);
                m_database.application = this;
                
                m_database.createDatas(context);
            }

            //--------------------------
            // Deserialize programs.
            //--------------------------

            LanguageTrace.languageSource.TraceEvent(
                TraceEventType.Verbose, -1, "Load variables");

            // Format 2 programs use the V1 program serializer and are loaded against m_types,
            // which now include the application types.
            var serializer = FileApplicationFactory.programSerializer<IPgxSerializerV1>();

            // A Program entry whose path cannot be resolved, or whose file does not exist, is
            // skipped without a message rather than failing the load.
            IEnumerable<VALProgramContainer> programs =
                application.Element(ZenroliaXmlConstants.nsVersion3 + "Programs")
                           .Elements(ZenroliaXmlConstants.nsVersion3 + "Program")
                           .Attributes("fileName")
                           .Where(a => m_path.pathResolver
                                             .tryToNodePath(
                                                  NodePath.logicalFormatter.combine(
                                                      m_path.logicalDirectoryName, a.Value),
                                                  out NodePath dependencyNodePath)
                                       && dependencyNodePath.node.fileExist(
                                           dependencyNodePath.fullPath))
                           .Select(a => serializer.Load(
                                       Path.Combine(m_path.directoryName, a.Value),
                                       m_types));

            setContainers(programs);

            // Program is loaded.
            m_state = ProgramState.LOADED;
        }

        private void setContainers(
            IEnumerable<VALProgramContainer> containers)
        {
            // Materializes the lazy program query, so every program is loaded here, and replaces
            // the container collection; initialize later subscribes to this new instance.
            m_containers = new ValProgramContainerCollection(containers.ToList());
        }

        private void XMLReader_ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            var application = this;
            // Every validation message, warning or error alike, marks the application UNLOADED;
            // the deserializer checks the state once reading is done.
            application.m_state = ProgramState.UNLOADED;

            // The sender is the validating reader, which gives a line and position when the input
            // carries them.
            var info = (IXmlLineInfo) sender;
            if (info.HasLineInfo())
                LoggerHelper.log(SeverityType.ERROR, e.Message, path.logicalFullPath,
                                 info.LineNumber, info.LinePosition);
            else
                LoggerHelper.log(SeverityType.ERROR, e.Message, path.logicalFullPath);
        }

        private RoboticsType getValTypeNamed(string name, string applicationPath)
        {
            RoboticsType resolvedType = null;
            bool handled = false;

            string logicalFullPath = VALLanguageHelper.getLogicalFullPath(path, applicationPath);

            // A type whose defining application refers back to this one is logged and becomes an
            // UnresolvedType.
            if (VALLanguageHelper.hasReferenceRecursivity(this, logicalFullPath))
            {
                var message = TranslationManager.Translate(
                    Resources.error_type_not_loaded, name);
                LoggerHelper.log(SeverityType.ERROR, message, m_path.logicalFullPath);
            }
            else if (applicationFactory.TryGetApplication(logicalFullPath, out _, true))
            {
                // The type resolves only when the factory can provide the defining application; it
                // keeps the path as written in the file, not the logical full path.
                resolvedType = new ApplicationStructType(name, this, applicationPath);
                handled = true;
            }

            // Both failures, a circular reference or a missing application, end here: the name
            // becomes an UnresolvedType and the application is marked modified.
            if (!handled)
            {
                resolvedType = new UnresolvedType(name);
                modified = true;
            }

            return resolvedType;
        }

        /// <summary>
        /// Log that the application can't be loaded and throw an exception.
        /// </summary>
        /// <exception cref="RoboticsException">
        /// Always thrown, with the message of the loading error.
        /// </exception>
        private void handleAppDeserializationFailed(XDocument x_document)
        {
            string message = TranslationManager.Translate(
                Resources.exception_loading_app, m_path.fileNameWithoutExtension);

            // Line info comes from the document node, which was loaded with SetLineInfo.
            IXmlLineInfo info = x_document;
            if (info.HasLineInfo())
                LoggerHelper.log(SeverityType.ERROR, message,
                                 path.logicalFullPath, info.LineNumber, info.LinePosition);
            else
                LoggerHelper.log(SeverityType.ERROR, message, path.logicalFullPath);

            throw new RoboticsException(message);
        }

        #region Overriding System.Object methods

        public override int GetHashCode()
        {
            // Hashes the full path string, in line with Equals and ==, which compare paths; two
            // instances loaded from the same path are equal.
            return m_path.fullPath.GetHashCode();
        }

        public override bool Equals(object x_obj)
        {
            if (ReferenceEquals(this, x_obj))
                return true;
            if (!(x_obj is VALApplication app))
                return false;

            return app.path == path;
        }

        #endregion

        #region Operators

        /// <summary>
        ///     Check if the first variable is equal to the second variable.
        /// </summary>
        /// <param name="x_app1">Represents your first variable.</param>
        /// <param name="x_app2">Represents your second variable.</param>
        /// <returns>
        ///     <see langword="true" /> If the first variable is equal to the second variable,
        ///     <see langword="false" /> Otherwise.
        /// </returns>
        public static bool operator ==(VALApplication x_app1, VALApplication x_app2)
        {
            // Reference equality first covers two nulls and the same instance; after that, a
            // single null is never equal.
            if (ReferenceEquals(x_app1, x_app2))
                return true;
            if (x_app1 is null || x_app2 is null)
                return false;

            return x_app1.path == x_app2.path;
        }

        /// <summary>
        ///     Check if the first variable is different from the second variable.
        /// </summary>
        /// <param name="x_app1">Represents your first variable.</param>
        /// <param name="x_app2">Represents your second variable.</param>
        /// <returns>
        ///     <see langword="true" /> If the first variable is different from the second variable,
        ///     <see langword="false" /> Otherwise.
        /// </returns>
        public static bool operator !=(VALApplication x_app1, VALApplication x_app2)
        {
            // Mirrors operator ==: the same reference is never different, and exactly one null
            // always is.
            if (ReferenceEquals(x_app1, x_app2))
                return false;

            if (x_app1 is null || x_app2 is null)
                return true;

            return x_app1.path != x_app2.path;
        }

        #endregion

        /// <summary>
        /// Determines whether the specified <see cref="string"/> is a zip application by its directory.
        /// </summary>
        /// <param name="logicalPath">The logical path of the application.</param>
        /// <returns><c>true</c> if the directory of the application ends with "_zip":
        /// otherwise, <c>false</c>.</returns>
        public static bool IsZipApplication(string logicalPath)
        {
            if (logicalPath is null)
                return false;
            // A resolver with a single root named user over the local file manager is built on
            // each call, so the test needs no factory.
            var roots = new RootNode("user", "", FileManagerHelper.localFileManager);
            var pathResolver = new PathResolver(roots, new DependantNode[] {roots});
            // A null path, or one this resolver cannot map, returns false.
            if (!pathResolver.tryToNodePath(logicalPath, out NodePath path))
                return false;
            // The directory name is lowercased before the suffix test: a directory ending in
            // Cell_ZIP counts, one ending in Cell_zipped does not.
            return path.directoryName?.ToLowerInvariant()
                       .EndsWith("_zip") == true;
        }
    }
}
