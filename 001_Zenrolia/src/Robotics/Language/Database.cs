/*
 * Holds a robot program's global variables keyed by name, and rejects duplicate or reserved names
 * both when a variable is inserted and when it is renamed. createDatas picks the V0 or V2 reader
 * from the context format and inserts every parsed variable. It then walks geometric collections,
 * recursing through struct fields, and attaches each child to its father, found among the
 * controller roots and either the application or this database. The modified state combines an
 * internal flag, set by any structural change, with a count of contained variables that report
 * themselves modified. Both parts feed a single "modified" change notification. save writes to the
 * stored path and clears the internal flag, while saveAs writes to another path and leaves both
 * the path and the flag alone.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Zenrolia.Collections;
using Zenrolia.Logger;
using Zenrolia.IO.Path;
using Zenrolia.Robotics.Language;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;
using Zenrolia.Robotics.Language.Values;
using Zenrolia.Robotics.Collections;

namespace Zenrolia.Robotics.Language
{
	/// <summary>
	/// Keyed collection of GlobalData whose key is the variable name, with insert, replace, remove
	/// and clear overridden to keep the back-reference to this database and the modified count
	/// consistent.
	/// </summary>
	[Serializable]
    [DebuggerDisplay("FullPath = {path.logicalFullPath}, DataCount = {Count}")]
    public class Database : ObservableKeyedCollection<string, GlobalData>, IDisposable, INotifyPropertyChanged, IModifiable
	{
		#region ---- Properties ----

		/// <summary>
		/// Name of the data file of an application that has none yet.
		/// </summary>
		public static readonly string Filename = "Database" + VALApplication.vdbExtension;

		/// <summary>
		/// Raised by checkData after the name check and before the base insert or replace, so a
		/// handler that throws keeps the item out of the collection.
		/// </summary>
		public event EventHandler<DataAddingEventArgs> dataAdding;

		/// <summary>
		/// Number of contained variables whose own modified flag is true. It rises on insert or
		/// when a variable turns modified, and falls on removal or when it turns clean. The setter
		/// goes through internalSetModified so that a change flipping the overall state raises a
		/// notification.
		/// </summary>
		private int NbDataModified
		{
			get
			{
				return m_nbDataModified;
			}

			set
			{
				if(NbDataModified != value)
					internalSetModified(m_internalModifiedState, value);
			}
		}

		/// <summary>
		/// True when either the collection changed structurally or at least one variable reports
		/// modified. For example, with the flag false and a count of 2 this is true, and after save
		/// clears the flag it stays true while the count is still 2.
		/// </summary>
		public bool modified
		{
			get
			{
				return m_internalModifiedState || (NbDataModified > 0);
			}

            // Changes only the internal flag and leaves the per-variable count as it is.
            protected set
            {
                if (m_internalModifiedState != value)
                    internalSetModified(value, NbDataModified);
            }
		}

		public INodePath path
		{
			get
			{
				return m_path;
			}
		}

		/// <summary>
		/// Kept through a WeakReference so this database does not keep the application alive. The
		/// getter returns null when no application was set or when it has been collected.
		/// </summary>
		public VALApplication application 
		{
			get
			{
				return m_pApplication is null ? null : (VALApplication)m_pApplication.Target;
			}
			internal set
			{
				// Once a reference exists, any non-null value other than its current target
				// throws, and this includes the case where the target has already been collected.
				if((m_pApplication != null) && (m_pApplication.Target != value) && (value != null))
					throw new NotSupportedException("Cannot set back the application to a database.");
				
				m_pApplication = new WeakReference(value);
			}
		}

		#endregion // Properties

		#region ---- Constructors ----

		public Database(INodePath x_path)
		{
			initialize(x_path);
		}

        public Database(INodePath x_path, IList<GlobalData> datas) : base(datas)
		{
			initialize(x_path);
		}

        #region ---- Initialization ----
		
		private void initialize(INodePath x_path)
		{
			m_path = x_path;
		}

        #endregion // Initialization

        #endregion // Constructors

        #region ---- Destructor ----

        /// <summary>
        /// The finalizer passes false, so contained variables are not disposed from the finalizer
        /// thread and only the disposed flag is set.
        /// </summary>
        ~Database()
        {
            Dispose(false);
        }

        #endregion Destructor

        #region ---- Dispose ----

        /// <summary>
        /// Indicates whether the object has been disposed
        /// </summary>
        public bool isDisposed
        {
            get
            {
                return m_disposed;
            }
        }

        /// <summary>
        /// Dispose the object
        /// </summary>
        public void Dispose()
        {
            // Dispose the object and release the resources of the member fields
            Dispose(true);
            // Tell the GC the destructor doesn't need to be called as the object has been disposed
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose the object
        /// <para>This method can be called at any time to release the resources of the object in which it defined</para>
        /// </summary>
        /// <param name="x_disposing">is the action triggered by the Dispose method (true) or by the destructor (false)</param>
        protected virtual void Dispose(bool x_disposing)
        {
            // Contained variables are disposed only on the first explicit Dispose call, and later
            // calls leave them untouched.
            if (!m_disposed)
            {
                // If the function is called by the users
                if (x_disposing)
                {
                    // dispose managed objects
                    foreach (GlobalData pData in this)
                        pData.Dispose();
                }
            }

            // the object is now disposed
            m_disposed = true;
        }


        #endregion // Dispose

        #region ---- Methods ----

        /// <summary>
        /// Loads variables from the context, inserts them all, and only then links geometric
        /// children. This order lets a father stored later in the file still be found in this
        /// database.
        /// </summary>
        public void createDatas(DataDeserializationContext context)
		{
			if (context == null)
				throw new ArgumentNullException("context");

			// Kept in a field because the V0 and V2 readers take it from there and cast it to
			// their own subclass, so the context class must match its format.
			m_context = context;

			List<GlobalData> lstGlobalData = null;
			switch (context.format)
			{
				case DataFormat.DATA_V0:
					lstGlobalData = createDatasV0();
					break;
				case DataFormat.DATA_V2:
					lstGlobalData = createDatasV2();
					break;
				default:
					throw new RoboticsException("Meh0 : unknown format (create)");
			}
			initItems(lstGlobalData);

			// Stays null when the context has no controller, and the father lookup then runs
			// without controller roots.
			List<IRoot> oRoots = context.controller == null ? null : context.controller.GetRoots().ToList();

			foreach (GlobalData pData in this)
			{
				createGeneCol(context, oRoots, pData);
			}
		}

		/// <summary>
		/// Reads V0 data, where each concrete type has its own section element holding that type's
		/// variables.
		/// </summary>
		private List<GlobalData> createDatasV0()
		{
			var oGlobalDataList = new List<GlobalData>();
			DataDeserializationContextV0 pContext = (DataDeserializationContextV0)m_context;

			// first, search all the types
			XElement xdatas = null;
			Stream fileStream = null;
			XmlReader reader = null;

			try
			{
				// When the context already carries an element, it is read directly, no file is
				// opened and the encoding is not set.
				if (pContext.current != null)
				{
					xdatas = pContext.current.Element(DataContextV0.DATA_ROOT);
				}
				else
				{
					fileStream = pContext.path.node.getStream(pContext.path.fullPath, FileMode.Open, FileAccess.Read);
					// A missing stream is raised as FileNotFoundException so that the catch below
					// reports it as a SerializationException naming the file.
					if (fileStream == null)
						throw new FileNotFoundException(pContext.path.fullPath);
					var settings = new XmlReaderSettings();
					// Turning off character checking lets the reader accept characters outside the
					// XML allowed range instead of failing.
					settings.CheckCharacters = false;
					reader = XmlReader.Create(fileStream, settings);
					XDocument xdocument = XDocument.Load(reader);
					// The encoding from the file's XML declaration is recorded on the context.
					m_context.encoding = System.Text.Encoding.GetEncoding(xdocument.Declaration.Encoding);
					pContext.InitV0(xdocument);
					xdatas = xdocument.Element(DataContextV0.DATA_ROOT);
				}

				if (xdatas == null)
					throw new SerializationException(new[] { new SerialisationError(TranslationManager.Translate("Error in the data file.") + " Datas tag '" + DataContextV0.DATA_ROOT + "' not found in file {0}.", path.fullPath) });

                var oSections = new Dictionary<string, XElement>();
                // Only concrete types have sections, and a type whose section is absent
                // contributes nothing.
                foreach (RoboticsType type in pContext.types.Where(t => !t.IsAbstract))
                {
                    XName sectionName = pContext.context.getSectionName(type);
                    XElement section = xdatas.Element(sectionName);

                    if (section == null)
                        continue;

                    // Section local names must be unique, because Add throws on a repeated name.
                    oSections.Add(sectionName.LocalName, section);

                    var dataNameSection = pContext.context.getDataName(type);
                    var dataSections = section.Elements(dataNameSection);
                    foreach (var data in dataSections)
                    {
                        // Entries whose access attribute is "private" or "public" are skipped, and
                        // only the remaining entries become global variables.
                        var accessType = data.ReadAttribute("access");
                        if (accessType == "private" || accessType == "public")
                            continue;

                        var pContextV0 = new DataDeserializationContextV0(pContext, data);
                        GlobalData newData = this.newData(pContextV0);
                        oGlobalDataList.Add(newData);
                    }
                }

                // A mismatch between the number of known sections and the number of child elements
                // means there are unknown sections. The load fails only if those sections hold
                // entries: for example, an unknown section "foo" with 2 children produces the
                // message listing "foo" and 2, while an empty unknown section is accepted.
                if (oSections.Values.Count != xdatas.Elements().Count())
                {
                    IEnumerable<XElement> unknownSections = xdatas.Elements().Where(e => !oSections.ContainsKey(e.Name.LocalName));
                    int nbUnknownDatas = unknownSections.Aggregate(0, (count, e) => count + e.Elements().Count());
                    if (nbUnknownDatas > 0)
                    {
                        string format = TranslationManager.Translate("The data file '{0}' contains {2} data in unknown sections: {1}.");
                        throw new RoboticsException(string.Format(CultureInfo.CurrentCulture, format, pContext.path.logicalFullPath,
                            unknownSections.Aggregate(string.Empty, (names, e) => names.Length != 0 ? names + ", " + e.Name.LocalName : e.Name.LocalName),
                            nbUnknownDatas));
                    }
                }
            }
            catch (XmlException oEx)
			{
				throw new SerializationException(oEx, new[] { new SerialisationError(oEx.Message, path.fullPath, oEx.LineNumber, oEx.LinePosition) });
			}
			catch (FileNotFoundException oEx)
			{
				throw new SerializationException(oEx, new[] { new SerialisationError(oEx.Message, oEx.FileName) });
			}
			finally
			{
				// The reader and stream exist only on the file branch, so they are closed only
				// when a file was opened.
				if (fileStream != null)
				{
					reader.Close();
					fileStream.Close();
				}
			}

            return oGlobalDataList;
        }

		/// <summary>
		/// Reads V2 data, a flat list of namespaced data elements under the DATA element of the
		/// root.
		/// </summary>
		private List<GlobalData> createDatasV2()
		{
			var oGlobalDataList = new List<GlobalData>();
			DataDeserializationContextV2 pContext = (DataDeserializationContextV2)m_context;

			// first, search all the types
			XElement xdatas = null;
			Stream fileStream = null;
			XmlReader reader = null;

			try
			{
				if (pContext.current != null)
				{
					// An in-memory element must contain DATA_ROOT, which in turn contains DATA.
					xdatas = pContext.current.Element(DataContextV2.DATA_ROOT).Element(DataContextV2.DATA);
				}
				else
				{
					fileStream = pContext.path.node.getStream(pContext.path.fullPath, FileMode.Open, FileAccess.Read);
					if (fileStream == null)
						throw new FileNotFoundException(pContext.path.fullPath);
					var settings = new XmlReaderSettings();
					settings.CheckCharacters = false;
					reader = XmlReader.Create(fileStream, settings);
					// SetLineInfo keeps line numbers on the loaded elements.
					XDocument xdocument = XDocument.Load(reader, LoadOptions.SetLineInfo);
					m_context.encoding = System.Text.Encoding.GetEncoding(xdocument.Declaration.Encoding);
					pContext.InitV2(xdocument);
					// The DATA element is looked up under whatever the root element is, and the
					// root's name is not checked.
					xdatas = xdocument.Root.Element(DataContextV2.DATA);
				}

                if (xdatas == null)
                    throw new SerializationException(new[] { new SerialisationError(TranslationManager.Translate("Error in the data file.") + " Datas tag '" + DataContextV2.DATA + "' not found in file {0}.", path.fullPath) });

                // Only elements with the V2 data name in the V2 namespace become variables, and
                // other children are ignored silently.
                foreach (XElement oElement in xdatas.Elements(DataContextV2.XNAMESPACE + DataContextV2.NAMESPACE_DATA))
				{
					var pContextV2 = new DataDeserializationContextV2(pContext, oElement);
					GlobalData newData = this.newData(pContextV2);
					oGlobalDataList.Add(newData);
				}
			}
			catch (XmlException oEx)
			{
				throw new SerializationException(oEx, new[] { new SerialisationError(oEx.Message, path.fullPath, oEx.LineNumber, oEx.LinePosition) });
			}
			catch (FileNotFoundException oEx)
			{
				throw new SerializationException(oEx, new[] { new SerialisationError(oEx.Message, oEx.FileName) });
			}
			finally
			{
				if (fileStream != null)
				{
					reader.Close();
					fileStream.Close();
				}
			}

            return oGlobalDataList;
        }

		/// <summary>
		/// Recursive: every element of a geometric collection is linked to its father, and for a
		/// struct collection each field of each structure is visited again as a provider.
		/// Collections of any other type are left alone.
		/// </summary>
		private void createGeneCol(DataDeserializationContext context, IEnumerable<IRoot> oRoots, ICollectionProvider pProvider)
		{
			if (pProvider == null)
				throw new ArgumentNullException("collection");

			if (pProvider.collection.type is GeometricType)
			{
				foreach (Child c in pProvider.collection)
				{
					linkGeneType(context, oRoots, c);
				}
			}
			else if (pProvider.collection.type is StructType )
			{
				foreach (VALStructure o in pProvider.collection)
				{
					foreach (Field f in o.fields)
						createGeneCol(context, oRoots, f);
				}
			}
		}

		/// <summary>
		/// Only children with a non-empty FatherId are linked. A father that cannot be found
		/// produces a warning, and loading continues with that child unlinked.
		/// </summary>
		private void linkGeneType(DataDeserializationContext context, IEnumerable<IRoot> oRoots, Child pChild)
		{
			Value pFather = null;
			if (!string.IsNullOrEmpty(pChild.FatherId))
			{
				// When the context has an application, the father is searched in the application
				// scope, and otherwise in this database.
				bool bSuccess = (context.application == null) 
				                ? ValueHelper.tryGetValue(oRoots, ((GeometricType)pChild.Type).FatherType, this, pChild.FatherId, out pFather) 
				                : ValueHelper.tryGetValue(oRoots, ((GeometricType)pChild.Type).FatherType, context.application, pChild.FatherId, out pFather);

 				if (bSuccess)
 				{
					// StopModified is set to true around setFather and set back to false
					// afterwards.
					pChild.StopModified = true;
					ValueHelper.setFather(pChild, (Father)pFather);
					pChild.StopModified = false;
 				}
 				else
				{
					string str = TranslationManager.Translate("Unable to find a geometric entity with name '{0}' for '{1}'.", pChild.FatherId, pChild.Identifier.Name);
					LoggerHelper.log(SeverityType.WARNING, str);
				}
			}
		}

        #endregion // Methods

        #region ---- Modify ----

        /// <summary>
        /// Captures the combined state, stores both parts and raises "modified" only if the
        /// combined value flipped. For example, with the flag true and the count moving from 0 to 1
        /// the state stays true, so no event is raised.
        /// </summary>
        private void internalSetModified(bool x_bInternalModifiedState, int x_nNbDataModified)
        {
            var bWasModified = modified;
            m_internalModifiedState = x_bInternalModifiedState;
            m_nbDataModified = x_nNbDataModified;
            if (bWasModified != modified)
                onPropertyChanged(new PropertyChangedEventArgs("modified"));
        }

        #endregion // Modify
		#region ---- ObservableKeyedCollection<> ----

		/// <summary>
		/// The key is the name. A rename is re-keyed in onItemPropertyChanged.
		/// </summary>
		protected override string GetKeyForItem(GlobalData x_data)
		{
			return x_data.name;
		}

		/// <summary>
		/// Virtual factory that a derived database can override to create its own GlobalData
		/// subtype.
		/// </summary>
		protected virtual GlobalData newData(string x_name, Access x_access, Collection x_collection)
		{
			return new GlobalData(x_name, x_access, x_collection);
		}

		protected virtual GlobalData newData(DataDeserializationContext x_context)
		{
			return new GlobalData(x_context);
		}

		/// <summary>
		/// The name and type checks run before the base insert, so a rejected item never enters the
		/// collection. The item is given its database reference before it is inserted.
		/// </summary>
		protected override void InsertItem(int index, GlobalData item)
		{
			if (item == null)
				throw new ArgumentNullException("item");

			checkData(item.name, item.collection.type);
            item.database = this;
            base.InsertItem(index, item);

			// An item that is already modified when inserted is counted immediately.
			if (item.modified)
				++NbDataModified;
		}

		/// <summary>
		/// Adjusts the count, destroys the item and then detaches it from this database.
		/// </summary>
		protected override void InternalRemoveItem(GlobalData data)
		{
			if (data.modified)
				--NbDataModified;

			data.Destroy();

			data.database = null;
		}

		protected override void RemoveItem(int index)
		{
			// The item is captured before the base call removes it from Items.
			GlobalData pData = Items[index];
			base.RemoveItem(index);
			InternalRemoveItem(pData);
		}

		/// <summary>
		/// Replaces an item: the new one is checked and attached, the old one is detached, the
		/// count is adjusted for both and the old one is destroyed.
		/// </summary>
		protected override void SetItem(int index, GlobalData item)
		{
			GlobalData pData = Items[index];

			// The replaced item's own name is no clash.
			if (item.name == pData.name)
				onDataCreating(new DataAddingEventArgs(item.name, item.collection.type));
			else
				checkData(item.name, item.collection.type);
			item.database = this;
			base.SetItem(index, item);
			pData.database = null;
			if (item.modified)
				++NbDataModified;

			if (pData.modified)
				--NbDataModified;

			pData.Destroy();
		}

		protected override void ClearItems()
		{
			// Items are copied first, because the base call empties Items and the copy is needed
			// to detach and destroy each item.
			List<GlobalData> pList = Items.ToList();
			base.ClearItems();

			pList.ForEach(data =>
			{
				data.database = null;
				data.Destroy();
			});

			// Resetting to 0 through the setter raises "modified" if the combined state flips.
			NbDataModified = 0;
		}

		#endregion // ObservableKeyedCollection<>

		#region ---- Data event functions ----

		/// <summary>
		/// Rejects a name already used as a key and the exact spellings "modulo" and "MODULO", so a
		/// mixed-case spelling such as "Modulo" is accepted.
		/// </summary>
		private void checkVariableName(string x_name)
		{
			if(Contains(x_name))
				throw new VariableNameAlreadyExistsException(TranslationManager.Translate("The variable name '{0}' already exists in the application.", x_name));

			if(x_name == "modulo"  || x_name == "MODULO")
				throw new VariableNameAlreadyExistsException(TranslationManager.Translate("The variable name '{0}' is a predefined application function.", x_name));
		}

        protected void checkData(string x_name, RoboticsType x_type)
		{
			checkVariableName(x_name);
			onDataCreating(new DataAddingEventArgs(x_name, x_type));
		}

		protected override void onItemPropertyChanging(NotifyCollectionItemChangingEventArgs e)
		{
			// A rename is checked before it is applied, so a throw here stops the new name from
			// being taken.
			if (e.PropertyName == "name")
			{
				checkVariableName((string)((PropertyChanging2EventArgs)e.information).newValue);
			}
			base.onItemPropertyChanging(e);
		}

		protected override void onItemPropertyChanged(NotifyCollectionItemChangedEventArgs e)
		{
			var sPropertyName = (string)e.PropertyName;
			if (sPropertyName != null)
			{
				switch (sPropertyName)
				{
					case "name":
						{
							GlobalData pData = (GlobalData)e.item;
							var oArgs = (PropertyChanged2EventArgs)e.information;
							// The dictionary entry is moved from the old name to the new one so
							// that lookup by key keeps working after a rename.
							Dictionary.Remove((string)oArgs.oldValue);
							Dictionary.Add(GetKeyForItem(pData), pData);
							break;
						}
					case "modified":
						{
							// Each change of a variable's own modified flag moves the count by one
							// in the matching direction.
							if (((GlobalData)e.item).modified)
								++NbDataModified;
							else
								--NbDataModified;

							if (NbDataModified < 0)
								throw new RoboticsException("ForModulo : erreur bizarre.");
							break;
						}
				}
			}
			base.onItemPropertyChanged(e);
		}

        protected virtual void onDataCreating(DataAddingEventArgs x_e)
		{
            dataAdding?.Invoke(this, x_e);
        }

        protected override void onCollectionChanged(NotifyCollectionChangedEventArgs x_e)
        {
            NotifyCollectionChangedAction eAction = x_e.Action;
            switch (eAction)
            {
                // Add, Remove, Replace and Reset all set the internal flag, while Move leaves it
                // unchanged. The base call comes after, so listeners already see the updated
                // state.
                case NotifyCollectionChangedAction.Add:
                    modified = true;
                    break;

                case NotifyCollectionChangedAction.Remove:
                    modified = true;
                    break;

                case NotifyCollectionChangedAction.Replace:
                    modified = true;
                    break;

                case NotifyCollectionChangedAction.Reset:
                    modified = true;
                    break;
            }
            base.onCollectionChanged(x_e);
        }
		#endregion // Data event functions

		#region ---- File Access ----

		/// <summary>
		/// Writes the variables to the stored path, and a database without a path must use saveAs.
		/// </summary>
		public void save(DataSerializationContext context)
		{
			if (context == null)
				throw new ArgumentNullException("context");

			if (path == null)
				throw new NotSupportedException("Fu*k : use saveAs or give me a valid path... ");

			context.reason = DataSerializationReason.SAVE;
			switch (context.format)
			{
				case DataFormat.DATA_V0:
					saveV0((DataSerializationContextV0)context, path);
					break;
				case DataFormat.DATA_V2:
					saveV2((DataSerializationContextV2)context, path);
					break;
			}

			// Clears only the internal flag, and the per-variable count is not reset here.
			modified = false;

			if (NbDataModified != 0)
                throw new RoboticsException(string.Format(CultureInfo.InvariantCulture, "Save {0} datas : I save them and go to saveV...", NbDataModified));
		}

		/// <summary>
		/// Writes to the given path without changing the stored path or the modified state.
		/// </summary>
		public void saveAs(DataSerializationContext x_context, INodePath x_path)
		{
			if (x_context == null)
				throw new ArgumentNullException("context");

			x_context.reason = DataSerializationReason.SAVE_AS;
			switch (x_context.format)
			{
				case DataFormat.DATA_V0:
					saveV0((DataSerializationContextV0)x_context, x_path);
					break;
				case DataFormat.DATA_V2:
					saveV2((DataSerializationContextV2)x_context, x_path);
					break;
			}
		}

		/// <summary>
		/// Writes V0 data: one section per concrete type, then each variable into the section of
		/// its type.
		/// </summary>
		private void saveV0(DataSerializationContextV0 context, INodePath fullPath)
		{
			if (context == null)
				throw new ArgumentNullException("context");
			if (fullPath == null)
				throw new ArgumentNullException("fullPath");

			var settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.Encoding = context.encoding;

			var xdocument = new XDocument(new XDeclaration("1.0", context.encoding.WebName, null));
			var xdatas = new XElement(DataContextV0.DATA_ROOT);
			// Writes an empty section for every concrete type, in order of type name, so
			// the file contains every section even when it has no variables.
			foreach (RoboticsType type in context.types.Where(t => !t.IsAbstract).OrderBy(t => t.Name))
			{
				xdatas.Add(new XElement(context.context.getSectionName(type)));
			}

			// Unless the file is named "Task" (compared case-insensitively), two private
			// entries are written: "self_id_0" as a num array of 1 (the task id: no task type
			// exists, and num has a section of this format that the reader knows) and "self"
			// as a string array of 1. They are built locally and never added to this
			// collection, and their access attribute makes the reader skip them.
			if(!StringComparer.OrdinalIgnoreCase.Equals(fullPath.fileNameWithoutExtension, "Task"))
			{
				RoboticsType type = context.types[NumType.TypeName];
				RoboticsType typeString = context.types[StringType.Instance.Name];
				var variable1 = new GlobalData("self_id_0", Access.PRIVATE, type.CreateArray(1));
				XElement section = xdatas.Element(context.context.getSectionName(type));
				variable1.save(new DataSerializationContextV0(context, section, false));
				var variable2 = new GlobalData("self", Access.PRIVATE, typeString.CreateArray(1));
				section = xdatas.Element(context.context.getSectionName(typeString));
				variable2.save(new DataSerializationContextV0(context, section, false));
			}

			foreach (GlobalData g in this)
			{
				// A variable whose type is not in the context types is left out of the
				// file with a warning, and the rest of the file is still written.
				if (context.types.Contains(g.collection.type))
				{
					XElement section = xdatas.Element(context.context.getSectionName(g.collection.type));
					g.save(new DataSerializationContextV0(context, section, false));
				}
				else
				{
					LoggerHelper.log(SeverityType.WARNING, string.Format(CultureInfo.InvariantCulture,
                        "Unable to save the data '{0}' inside '{1}.dat' since the module does not exist in the provided types context.", g.name, g.collection.type.Name));
				}
			}

			xdocument.Add(xdatas);

			// FileMode.Create truncates an existing file, so it is opened only once the
			// document is built.
			Stream stream = fullPath.node.getStream(fullPath.fullPath, FileMode.Create, FileAccess.Write);
			try
			{
				using (XmlWriter writer = XmlWriter.Create(stream, settings))
				{
					xdocument.Save(writer);
				}
			}
			finally
			{
				if (stream != null)
					stream.Dispose();
			}
		}

		/// <summary>
		/// Writes V2 data: a root that declares the V2 namespace and holds a single DATA element
		/// into which every variable is saved.
		/// </summary>
		private void saveV2(DataSerializationContextV2 context, INodePath fullPath)
		{
			if (context == null)
				throw new ArgumentNullException("context");
			if (fullPath == null)
				throw new ArgumentNullException("fullPath");

			var settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.Encoding = context.encoding;

			Stream stream = fullPath.node.getStream(fullPath.fullPath, FileMode.Create, FileAccess.Write);
			try
			{
				using (XmlWriter writer = XmlWriter.Create(stream, settings))
				{
					var xdocument = new XDocument(new XDeclaration("1.0", context.encoding.WebName, null),
                        new XElement(DataContextV2.DATA_ROOT,
							new XAttribute(XNamespace.Xmlns + DataContextV2.NAMESPACE, DataContextV2.VERSION),
							new XElement(DataContextV2.DATA)));

					XElement data = xdocument.Root.Element(DataContextV2.DATA);
					foreach (GlobalData g in this)
					{
						// A variable is written if its type is known to either the context or the
						// application. Otherwise it is skipped with a warning.
						if (context.types.Contains(g.collection.type))
						{
							g.save(new DataSerializationContextV2(context, data, false));
						} 
						else if ((context.application != null) && context.application.types.Contains(g.collection.type))
						{
							g.save(new DataSerializationContextV2(context, data, false));
						}
						else
						{
							LoggerHelper.log(SeverityType.WARNING, string.Format(CultureInfo.InvariantCulture,
                                "Unable to save the data '{0}' since the module does not exist in the provided types context. (Type used is '{1}')", g.name, g.collection.type.Name));
						}
					}

					xdocument.Save(writer);
				}
			}
			finally
			{
				if (stream != null)
					stream.Dispose();
			}
		}

		/// <summary>
		/// Sets the internal flag, and a notification is raised only if the database was clean
		/// before.
		/// </summary>
		public void markAsModified()
		{
			modified = true;
		}
		#endregion // File Access

		#region ---- Private Members ----

		/// <summary>
		/// The last deserialization context passed to createDatas, which both format readers cast
		/// and use.
		/// </summary>
		DataDeserializationContext m_context;
		bool m_internalModifiedState = false;
		int m_nbDataModified = 0;

		/// <summary>
		/// The path and the application reference are excluded from serialization.
		/// </summary>
		[NonSerialized]
        INodePath m_path;

		[NonSerialized]
		WeakReference m_pApplication;

        /// <summary>
        /// Has the object been disposed?
        /// </summary>
        private bool m_disposed;

		#endregion // Private Members
	}
}
