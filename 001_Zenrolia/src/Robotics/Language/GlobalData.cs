using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Xml.Linq;
using Zenrolia.Robotics.Collections;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;

namespace Zenrolia.Robotics.Language
{
	/// <summary>
	/// A global variable of an application: a name, an access and the collection of its values.
	/// It is modified when renamed, when its access changes or when its collection is modified,
	/// and a plain save clears that state. A rename is announced with the new name before it is
	/// applied, so the database can refuse it, and the old name is given afterwards.
	/// </summary>
	/// <remarks>
	/// In a version 0 data file a variable is one data element of its type's section, named by
	/// its name attribute; the file has no access, so its variables are read as public, and an
	/// access attribute marks the entries that belong to no database, which reading skips. In a
	/// version 2 data file it is a VAL3 data element with name and access, whose xsi:type tells
	/// an array from a hashtable.
	/// </remarks>
	[Serializable]
	[DebuggerDisplay("Name = {name}, Access = {access}")]
	public class GlobalData : INotifyPropertyChanged, INotifyPropertyChanging, ICollectionProvider, IDisposable
	{
		private string m_name;
		private Access m_access;
		private Collection m_collection;
		private bool m_internalModified;
		private bool m_destroyed;

		[NonSerialized]
		private Database m_database;

		public event PropertyChangedEventHandler PropertyChanged;
		public event PropertyChangingEventHandler PropertyChanging;

		public GlobalData(string x_name, Access x_access, Collection x_collection)
		{
			m_name = x_name ?? throw new ArgumentNullException(nameof(x_name));
			m_access = x_access;
			setCollection(x_collection ?? throw new ArgumentNullException(nameof(x_collection)));
			// A new variable is not in any file yet.
			m_internalModified = true;
		}

		/// <summary>
		/// Reads a variable from the data element of the context.
		/// </summary>
		public GlobalData(DataDeserializationContext x_context)
		{
			if (x_context == null)
				throw new ArgumentNullException(nameof(x_context));

			switch (x_context.format)
			{
				case DataFormat.DATA_V0:
				{
					var context = (DataDeserializationContextV0)x_context;
					RoboticsType type = context.context.getTypeFromName(context.current.Name);
					m_name = readName(context.current);
					m_access = Access.PUBLIC;
					setCollection(type.CreateArray(context));
					break;
				}
				case DataFormat.DATA_V2:
				{
					var context = (DataDeserializationContextV2)x_context;
					XElement element = context.current;
					m_name = readName(element);
					m_access = string.Equals((string)element.Attribute("access"), "public", StringComparison.OrdinalIgnoreCase) ? Access.PUBLIC : Access.PRIVATE;
					string typeName = (string)element.Attribute("type") ?? throw new RoboticsException(string.Format(CultureInfo.InvariantCulture, "The data '{0}' has no type.", m_name));
					// An unknown type is added to the context as an unresolved type, and the values
					// are kept as they are written.
					bool unresolved = context.searchType(typeName, out RoboticsType type);
					string container = (string)element.Attribute(VAL3SerializationHelper.NamespaceXsi + "type");
					if (unresolved)
						setCollection(type.CreateUnresolved(context));
					else if (container == DataContextV2.NODE_COLLECTION)
						setCollection(type.CreateHashtable(context));
					else
						setCollection(type.CreateArray(context));
					break;
				}
				default:
					throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "Data format={0} is not supported", x_context.format));
			}
		}

		private static string readName(XElement x_element)
			=> (string)x_element.Attribute("name") ?? throw new RoboticsException(string.Format(CultureInfo.InvariantCulture, "A data element '{0}' has no name.", x_element.Name.LocalName));

		private void setCollection(Collection x_collection)
		{
			m_collection = x_collection;
			m_collection.identifier = new DataIdentifier(this);
			m_collection.PropertyChanged += collection_PropertyChanged;
		}

		/// <summary>
		/// Gets or sets the name of the variable.
		/// </summary>
		public string name
		{
			get => m_name;
			set
			{
				if (value == null)
					throw new ArgumentNullException(nameof(value));
				if (value == m_name)
					return;

				onPropertyChanging(new PropertyChanging2EventArgs(nameof(name), value));
				string old = m_name;
				m_name = value;
				onPropertyChanged(new PropertyChanged2EventArgs(nameof(name), old));
				setInternalModified(true);
			}
		}

		/// <summary>
		/// Gets or sets who may see the variable: public variables of a library are seen by the
		/// applications that use it.
		/// </summary>
		public Access access
		{
			get => m_access;
			set
			{
				if (value == m_access)
					return;

				onPropertyChanging(new PropertyChangingEventArgs(nameof(access)));
				m_access = value;
				onPropertyChanged(new PropertyChangedEventArgs(nameof(access)));
				setInternalModified(true);
			}
		}

		/// <summary>
		/// Gets the values of the variable.
		/// </summary>
		public Collection collection => m_collection;

		/// <summary>
		/// Gets the database that holds the variable; null when it is in none.
		/// </summary>
		public Database database
		{
			get => m_database;
			internal set
			{
				if (ReferenceEquals(m_database, value))
					return;
				m_database = value;
				onPropertyChanged(new PropertyChangedEventArgs(nameof(database)));
			}
		}

		/// <summary>
		/// Gets whether the variable changed since it was read or saved.
		/// </summary>
		public bool modified => m_internalModified || m_collection.modified;

		private void setInternalModified(bool x_value)
		{
			bool was = modified;
			m_internalModified = x_value;
			if (was != modified)
				onPropertyChanged(new PropertyChangedEventArgs(nameof(modified)));
		}

		private void collection_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// The collection's own change counts only when it flips the variable's state.
			if (e.PropertyName == nameof(Collection.modified) && !m_internalModified)
				onPropertyChanged(new PropertyChangedEventArgs(nameof(modified)));
		}

		/// <summary>
		/// Writes the variable into the element of the context; a plain save clears its modified
		/// state.
		/// </summary>
		public void save(DataSerializationContext x_context)
		{
			if (x_context == null)
				throw new ArgumentNullException(nameof(x_context));

			switch (x_context.format)
			{
				case DataFormat.DATA_V0:
				{
					var context = (DataSerializationContextV0)x_context;
					var element = new XElement(context.context.getDataName(m_collection.type), new XAttribute("name", m_name));
					// Only entries of no database carry an access, so that reading skips them.
					if (m_database == null)
						element.Add(new XAttribute("access", m_access == Access.PUBLIC ? "public" : "private"));
					m_collection.save(new DataSerializationContextV0(context, element, true));
					break;
				}
				case DataFormat.DATA_V2:
				{
					var context = (DataSerializationContextV2)x_context;
					var element = new XElement(DataContextV2.XNAMESPACE + DataContextV2.NAMESPACE_DATA,
											   new XAttribute("name", m_name),
											   new XAttribute("access", m_access == Access.PUBLIC ? "public" : "private"),
											   new XAttribute(VAL3SerializationHelper.NamespaceXsi + "type", m_collection is HashtableCollection ? DataContextV2.NODE_COLLECTION : DataContextV2.NODE_ARRAY));
					m_collection.save(new DataSerializationContextV2(context, element, true));
					break;
				}
				default:
					throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "Data format={0} is not supported", x_context.format));
			}

			if (x_context.reason == DataSerializationReason.SAVE)
				setInternalModified(false);
		}

		public bool IsDestroyed => m_destroyed;

		/// <summary>
		/// Destroys the values of a variable removed from its database.
		/// </summary>
		public void Destroy()
		{
			if (m_destroyed)
				return;
			m_destroyed = true;
			m_collection.PropertyChanged -= collection_PropertyChanged;
			m_collection.Destroy();
		}

		public void Dispose()
		{
			m_collection.PropertyChanged -= collection_PropertyChanged;
			m_collection.Dispose();
		}

		protected virtual void onPropertyChanging(PropertyChangingEventArgs x_e) => PropertyChanging?.Invoke(this, x_e);

		protected virtual void onPropertyChanged(PropertyChangedEventArgs x_e) => PropertyChanged?.Invoke(this, x_e);

		public override string ToString() => m_name;
	}
}
